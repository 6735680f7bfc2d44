/*
 * Orders a Cinema sequence by the chosen MoviesSorterType, ascending or descending on ReleaseDate
 * and SeanceNumber. The result is a deferred LINQ query, and None returns the input as it came.
 */
using Common.SharedObject.Cinemas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Providers.Movies
{
    public class MoviesSorterBuilder : IMoviesSorterBuilder
    {
        public IEnumerable<Cinema> GetList(IEnumerable<Cinema> input, MoviesSorterType type)
        {
            switch (type)
            {
                case MoviesSorterType.None:
                {
                    return input;
                }
                case MoviesSorterType.OrderByRelease:
                {
                    return input.OrderBy(a => a.ReleaseDate);
                }
                case MoviesSorterType.OrderBySeanceNumber:
                {
                    return input.OrderBy(a => a.SeanceNumber);
                }
                case MoviesSorterType.OrderByReleaseAndSeanceNumber:
                {
                    // Release date first; SeanceNumber only breaks ties between equal dates.
                    return input.OrderBy(a => a.ReleaseDate).ThenBy(a => a.SeanceNumber);
                }
                case MoviesSorterType.OrderByDescendingSeanceNumber:
                {
                    return input.OrderByDescending(a => a.SeanceNumber);
                }
                case MoviesSorterType.OrderByDescendingReleaseAndSeance:
                {
                    // Newest first; among films released the same day, the one with more seances
                    // comes first, so 12 seances come before 5.
                    return input.OrderByDescending(a => a.ReleaseDate).ThenByDescending(a => a.SeanceNumber);
                }
                default:
                {
                    // Reached for any value not listed, such as an integer cast to
                    // MoviesSorterType, so a new enum member needs its own case here.
                    throw new ArgumentOutOfRangeException("type");
                }
            }
        }
    }
}
