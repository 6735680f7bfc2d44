/*
 * Does a two-step lookup: it reads the links of movies projected ThisWeek from ProjectedMovies,
 * then loads the Cinema documents for those urls from CinemaFactory.
 */
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.Providers.Movies
{
    public class MoviesThisWeekProvider : IMoviesScheduledProvider
    {

        public List<Cinema> GetMovies()
        {
            var links = MongoContext.Instance.ProjectedMovies
                .GetLinkMovies(MovieProjectedType.ThisWeek, -1, -1);
            return MongoContext.Instance.CinemaFactory.GetCinemaByUrls(links);
        }
    }
}
