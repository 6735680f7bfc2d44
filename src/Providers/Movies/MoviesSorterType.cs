/*
 * Orderings for a film list: none, by release, by SeanceNumber, by both, or descending variants.
 */
namespace Common.Providers.Movies
{
    public enum MoviesSorterType
    {
        None,
        OrderByRelease,
        OrderBySeanceNumber,
        OrderByReleaseAndSeanceNumber,
        OrderByDescendingSeanceNumber,
        OrderByDescendingReleaseAndSeance
    }
}
