namespace Common.SharedObject
{
    /// <summary>
    /// An element that a RepositoryPusher adds to a user's record.
    /// </summary>
    public interface IAddableToUserElements
    {
    }
}
