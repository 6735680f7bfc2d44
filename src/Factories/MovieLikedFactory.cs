using System;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    /// <summary>
    /// A new entry of a user's movie list for a catalogue film, with no roles or critics yet.
    /// </summary>
    public class MovieLikedFactory : IMovieLikedFactory
    {
        public MovieLiked Create(Cinema movie)
        {
            return new MovieLiked
            {
                Id = Guid.NewGuid(),
                Movie = new FilmBase { Id = movie.Id, Name = movie.Name, Link = movie.Link }
            };
        }
    }
}
