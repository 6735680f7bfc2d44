/*
 * Showing types a projected movie is stored under; ThisWeek is the only one.
 */
namespace Common.SharedObject
{
    public enum MovieProjectedType
    {
        ThisWeek
    }
}
