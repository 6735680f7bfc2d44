/*
 * Returns the LocalComment that has a given Guid Id.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ILocalCommentProvider
    {
        LocalComment GetComment(Guid commentId);
    }
}
