/*
 * Contract for turning a catalogue film into a user's movie entry; the container maps it to
 * MovieLikedFactory.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    public interface IMovieLikedFactory
    {
        MovieLiked Create(Cinema movie);
    }
}
