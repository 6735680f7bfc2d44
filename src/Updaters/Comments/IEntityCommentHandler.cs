/*
 * Adds an identifier's comment to an entity and returns the LocalComment, or removes one by its
 * Id.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters.Comments
{
    public interface IEntityCommentHandler
    {
        LocalComment AddComment(string identifier, string entityId, string comment);
        void Remove(Guid id, string entityId);
    }
}
