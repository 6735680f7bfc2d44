namespace Common.SharedObject
{
    /// <summary>
    /// The critic categories, and Role for actors' roles.
    /// </summary>
    public enum EvaluateElementType
    {
        Scenario,
        Directing,
        Acting,
        Music,
        Photography,
        Role
    }
}
