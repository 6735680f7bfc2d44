/*
 * Checks each MoviesSorterType against four films whose release dates and seance counts tie, so
 * the expected name strings also fix how ties resolve. It also checks that an undefined enum value
 * is refused.
 */
using System;
using System.Linq;
using Common.Providers.Movies;
using Common.SharedObject.Cinemas;
using Xunit;

namespace Common.Tests
{
    public class MoviesSorterBuilderTests
    {
        /// <summary>
        /// C and B share a release date, and A and D share 10 seances. The expected orders need
        /// tied films to keep their input order; for example, OrderBySeanceNumber gives B(5),
        /// A(10), D(10), C(20).
        /// </summary>
        private static readonly Cinema[] Movies =
        {
            new Cinema { Name = "A", ReleaseDate = new DateTime(2020, 1, 1), SeanceNumber = 10 },
            new Cinema { Name = "C", ReleaseDate = new DateTime(2021, 1, 1), SeanceNumber = 20 },
            new Cinema { Name = "B", ReleaseDate = new DateTime(2021, 1, 1), SeanceNumber = 5 },
            new Cinema { Name = "D", ReleaseDate = new DateTime(2019, 1, 1), SeanceNumber = 10 }
        };

        /// <summary>
        /// For OrderByDescendingReleaseAndSeance, the newer C(20) and B(5) come first by descending
        /// seances, then A and D by descending date, giving CBAD.
        /// </summary>
        [Theory]
        [InlineData(MoviesSorterType.None, "ACBD")]
        [InlineData(MoviesSorterType.OrderByRelease, "DACB")]
        [InlineData(MoviesSorterType.OrderBySeanceNumber, "BADC")]
        [InlineData(MoviesSorterType.OrderByReleaseAndSeanceNumber, "DABC")]
        [InlineData(MoviesSorterType.OrderByDescendingSeanceNumber, "CADB")]
        [InlineData(MoviesSorterType.OrderByDescendingReleaseAndSeance, "CBAD")]
        public void GetListOrdersByTheSorter(MoviesSorterType type, string expected)
        {
            Assert.Equal(expected, string.Concat(new MoviesSorterBuilder().GetList(Movies, type).Select(a => a.Name)));
        }

        [Fact]
        public void GetListRefusesAnUnknownSorter()
        {
            // 99 is no defined member, so GetList is expected to throw ArgumentOutOfRangeException
            // instead of returning a list.
            Assert.Throws<ArgumentOutOfRangeException>(() => new MoviesSorterBuilder().GetList(Movies, (MoviesSorterType)99));
        }
    }
}
