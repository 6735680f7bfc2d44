/*
 * Lists up to 200 cinemas released between two months ago and now, most seances first. It calls
 * MoviesByFilterProvider with no category, tag, participant or note filter.
 */
using Common.SharedObject.Cinemas;
using System;
using System.Collections.Generic;

namespace Common.Providers.Movies
{
    public class MoviesAlwaysProjectedProvider : IMoviesScheduledProvider
    {
        readonly IMoviesByFilterProvider _moviesByFilterProvider;

        public MoviesAlwaysProjectedProvider()
        {
            _moviesByFilterProvider = new MoviesByFilterProvider();
        }

        public List<Cinema> GetMovies()
        {
            return _moviesByFilterProvider.GetList(null, null, DateTime.Now.AddMonths(-2), DateTime.Now, null, null, MoviesSorterType.OrderByDescendingSeanceNumber, 0, 200);
        }
    }
}
