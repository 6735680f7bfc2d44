namespace Common.SharedObject
{
    /// <summary>
    /// Held by WebPageParser for the films a parser contributes.
    /// </summary>
    public class ContributionMoviesProvider
    {
    }
}
