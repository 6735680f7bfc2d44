/*
 * Contract for one film by its link; Program treats null as not found.
 */
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public interface IMoviesProvider
    {
        Cinema GetMovie(string url);
    }
}
