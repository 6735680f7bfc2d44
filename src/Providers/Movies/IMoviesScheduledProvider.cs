/*
 * Contract that returns a list of films and takes no arguments.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public interface IMoviesScheduledProvider
    {
        List<Cinema> GetMovies();
    }
}
