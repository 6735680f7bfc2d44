/*
 * Lets an identifier like or dislike the entity with the given id.
 */
namespace Common.Updaters.Likers
{
    public interface IEntityLiker
    {
        void Like(string identifier, string entityId);
        void Dislike(string identifier, string entityId);
    }
}
