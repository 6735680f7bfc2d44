/*
 * Base for recording that a movie was passed on to a contact. It holds the propagated element and
 * its state, and its Push only creates the user's contacts store when missing, for subclasses to
 * call first.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;

namespace Common.Updaters.Notes
{
    public abstract class UserPropagedMovieRepositoryPusher : RepositoryPusher
    {
        protected UserMoviePropaged LocalElement;
        protected UserPropagatedItemState State;

        protected UserPropagedMovieRepositoryPusher(UserConversations user, UserMoviePropaged element, UserPropagatedItemState state) : base(user, element) 
        {
            LocalElement = element;
            State = state;
        }

        /// <summary>
        /// This makes no save of its own.
        /// </summary>
        public override void Push()
        {
            if (User.Contacts == null)
                User.Contacts = new UserContactsSystem();
        }
    }
}
