/*
 * Sets or clears one user's like on a catalogue movie. Each call loads the movie from the Mongo
 * cinema store, edits its Likes list by liker identifier, saves the movie and then refreshes the
 * cinema cache.
 */
using System;
using System.Collections.Generic;
using Common.Datas;
using Common.Repository;
using Common.SharedObject;
using Common.Updaters.Likers;

namespace Common.Updaters.Movies
{
    public class MovieLiker : IEntityLiker
    {
        public void Dislike(string identifier, string entityId)
        {
            var movie = MongoContext.Instance.CinemaFactory.GetCinemaById(entityId);
            if (movie == null)
                throw new Exception(String.Format("movie with {0} dose longer exist", entityId));

            // A movie with no likes list has nothing to undo, so it is neither saved nor
            // re-cached.
            if (movie.Likes == null)
                return;

            // Every like from this identifier is removed, so any duplicates go together.
            movie.Likes.RemoveAll(a => a.Liker == identifier);
            MongoContext.Instance.CinemaFactory.Update(movie);
            CinemaEntitiesCache.Instance.UpdateItem(movie);
        }

        public void Like(string identifier, string entityId)
        {
            var movie = MongoContext.Instance.CinemaFactory.GetCinemaById(entityId);
            if (movie == null)
                throw new Exception(String.Format("movie with {0} dose longer exist", entityId));

            if (movie.Likes == null)
                movie.Likes = new List<Like>();

            // Each identifier gets at most one like. A repeated Like adds nothing, but the movie
            // is still saved and re-cached.
            if (movie.Likes.TrueForAll(a => a.Liker != identifier))
                movie.Likes.Add(new Like
                {
                    Liker = identifier,
                    Date = DateTime.Now
                });
            MongoContext.Instance.CinemaFactory.Update(movie);
            CinemaEntitiesCache.Instance.UpdateItem(movie);
        }
    }
}
