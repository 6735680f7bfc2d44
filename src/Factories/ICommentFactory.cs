/*
 * Contract for creating a comment; the container maps it to CommentFactory.
 */
using Common.SharedObject;

namespace Common.Factories
{
    public interface ICommentFactory
    {
        LocalComment CreateComment(string commentator, string comment);
    }
}
