/*
 * Creates a comment with a new Guid Id and the current local time.
 */
using System;
using Common.SharedObject;

namespace Common.Factories
{
    public class CommentFactory : ICommentFactory
    {
        public LocalComment CreateComment(string commentator, string comment)
        {
            return new LocalComment
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Commentator = commentator,
                Comment = comment
            };
        }
    }
}
