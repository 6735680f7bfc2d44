using System;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    /// <summary>
    /// The note operations that the user-side and the film-side pushers both carry out.
    /// </summary>
    public interface IEntityNoteActionor
    {
        void Push();
        void Like(string liker, bool toLike = true);
        void LikeComment(Guid commentId, string liker, bool toLike = true);
        void AddComment(LocalComment localComment);
        void AddCommentToComment(Guid commentId, LocalComment localComment);
        void RemoveComment(Guid commentId);
        void RemoveCommentFromComment(Guid commentParentId, Guid commentId);
    }
}
