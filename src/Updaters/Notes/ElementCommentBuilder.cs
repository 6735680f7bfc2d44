using System;
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    /// <summary>
    /// A comment whose Id is there already is not added twice, so a second call changes nothing.
    /// </summary>
    public class ElementCommentBuilder : IElementCommentBuilder
    {
        public void AddComment(ICommentables commentables, LocalComment localComment)
        {
            if (commentables.Comments == null)
                commentables.Comments = new List<LocalComment>();

            if (commentables.Comments.TrueForAll(a => a.Id != localComment.Id))
                commentables.Comments.Add(localComment);
        }

        public void RemoveComment(ICommentables commentables, Guid commentId)
        {
            commentables.Comments?.RemoveAll(a => a.Id == commentId);
        }
    }
}
