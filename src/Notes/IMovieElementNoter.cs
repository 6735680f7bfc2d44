/*
 * Contract for noting one element of a film and for the reactions to that note. Others can like or
 * dislike the note and comment on it, and can like, dislike or reply to those comments. Notes and
 * comments are addressed by Guid; each add returns the created LocalComment.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Notes
{
    public interface IMovieElementNoter
    {
        void Note(ElementBaseLiked element);
        void LikeNote(Guid elementId, string liker);
        void DisLikeNote(Guid elementId, string liker);
        LocalComment AddCommentToNote(Guid elementId, string commentator, string comment);
        void RemoveCommentFromNote(Guid elementId, Guid commentId);
        void LikeComment(Guid elementId, Guid commentId, string liker);
        void DisLikeComment(Guid elementId, Guid commentId, string liker);
        LocalComment AddCommentToComment(Guid elementId, Guid commentId, string commentator, string comment);
        void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId);
    }
}
