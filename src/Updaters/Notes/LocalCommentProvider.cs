/*
 * Looks a comment up by Id in one element's comment tree, where each LocalComment holds its own
 * Comments list, and throws instead of returning null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    /// <summary>
    /// Finds a comment by Id anywhere in the comment tree of one element.
    /// </summary>
    public class LocalCommentProvider : ILocalCommentProvider
    {
        private readonly ICommentables _commentables;

        public LocalCommentProvider(ICommentables commentables)
        {
            _commentables = commentables;
        }

        public LocalComment GetComment(Guid commentId)
        {
            var comment = Find(_commentables.Comments, commentId);
            if (comment == null)
                throw new ArgumentNullException(string.Format("comment with {0} does longer exist.", commentId));
            return comment;
        }

        private static LocalComment Find(IEnumerable<LocalComment> comments, Guid commentId)
        {
            if (comments == null)
                return null;
            // A null list counts as no match. Direct comments are checked first, then each child's
            // subtree in turn, so a top-level match wins over a nested one.
            return comments.FirstOrDefault(a => a.Id == commentId) ??
                   comments.Select(a => Find(a.Comments, commentId)).FirstOrDefault(a => a != null);
        }
    }
}
