/*
 * Returns the Cinema stored under the given url, read through MongoContext's CinemaFactory.
 */
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public class MoviesProvider : IMoviesProvider
    {
        public Cinema GetMovie(string url)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemaByUrl(url);
        }
    }
}
