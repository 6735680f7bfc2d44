/*
 * Comparisons a note filter can ask for: equal to, greater than or less than the given note.
 */
namespace Common.SharedObject
{
    public enum NoteOperatorEnum
    {
        Equal,
        GreatThan,
        LessThan
    }
}
