/*
 * The five rating choices a user can pick when noting.
 */
namespace Common.Notes
{
    public enum NoteOptionsChoiceType
    {
        Monumental,
        Excellent,
        ItGoes,
        Bad,
        Mediocre
    }
}
