/*
 * Contract for ordering a sequence of films by a MoviesSorterType.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public interface IMoviesSorterBuilder
    {
        IEnumerable<Cinema> GetList(IEnumerable<Cinema> input, MoviesSorterType type);
    }
}
