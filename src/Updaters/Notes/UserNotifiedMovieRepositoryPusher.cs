/*
 * Records that a movie was notified to a contact. It makes sure the contacts store exists and
 * skips the call when the pair of user id and movie URL is already recorded. Otherwise it adds the
 * pair with the given state and saves the user.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;

namespace Common.Updaters.Notes
{
    public class UserNotifiedMovieRepositoryPusher : UserPropagedMovieRepositoryPusher
    {
        public UserNotifiedMovieRepositoryPusher(UserConversations user, UserMoviePropaged element, UserPropagatedItemState state) : base(user, element, state)
        {
        }

        public override bool AreadyExist()
        {
            return false;
        }

        public override void Push()
        {
            // The base Push creates User.Contacts when it is missing, so the calls below never see
            // a null store.
            base.Push();
            if (User.Contacts.AreadyNotifiedMovie(LocalElement.UserId, LocalElement.MovieUrl))
                return;
            User.Contacts.AddNotifiedMovie(LocalElement.UserId, LocalElement.MovieUrl, State);
            Commit();
        }

        public override void Update()
        {
            throw new NotImplementedException();
        }

        public override void Remove()
        {
            throw new NotImplementedException();
        }
    }
}
