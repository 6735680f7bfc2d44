/*
 * Adds and removes top-level comments on a catalogue movie. Each call loads the movie from the
 * Mongo cinema store by id, edits its Comments list, writes the movie back and then refreshes the
 * cinema cache, so later cached reads see the change.
 */
using System;
using System.Collections.Generic;
using Common.Datas;
using Common.Repository;
using Common.SharedObject;
using Common.Updaters.Comments;

namespace Common.Updaters.Movies
{
    public class MovieCommentHandler : IEntityCommentHandler
    {
        public LocalComment AddComment(string identifier, string entityId, string comment)
        {
            var movie = MongoContext.Instance.CinemaFactory.GetCinemaById(entityId);
            // An unknown id throws rather than doing nothing.
            if (movie == null)
                throw new Exception(String.Format("movie with {0} dose longer exist", entityId));

            // A movie stored without a comment list gets one here, so its first comment creates
            // the list.
            if (movie.Comments == null)
                movie.Comments = new List<LocalComment>();

            // The new Guid lets Remove target this one comment later. Date is in local time.
            var localComment = new LocalComment
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Commentator = identifier,
                Comment = comment
            };

            movie.Comments.Add(localComment);
            MongoContext.Instance.CinemaFactory.Update(movie);
            CinemaEntitiesCache.Instance.UpdateItem(movie);
            return localComment;
        }

        public void Remove(Guid id, string entityId)
        {
            var movie = MongoContext.Instance.CinemaFactory.GetCinemaById(entityId);
            if (movie == null)
                throw new Exception(String.Format("movie with {0} dose longer exist", entityId));
            // With no list there is nothing to remove, so the movie is neither saved nor
            // re-cached.
            if (movie.Comments == null)
                return;
            // This removes every comment with the id. If the id is unknown, the list stays as it
            // was, but the movie is still written and re-cached.
            movie.Comments.RemoveAll(a => a.Id == id);
            MongoContext.Instance.CinemaFactory.Update(movie);
            CinemaEntitiesCache.Instance.UpdateItem(movie);
        }
    }
}
