/*
 * Adds a LocalComment to an element's comment list, or removes one from it by Id.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface IElementCommentBuilder
    {
        void AddComment(ICommentables commentables, LocalComment localComment);
        void RemoveComment(ICommentables commentables, Guid commentId);
    }
}
