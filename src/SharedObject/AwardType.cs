/*
 * An enum with no named members, so only its default value 0 exists.
 */
namespace Common.SharedObject
{
    public enum AwardType
    {
    }
}
