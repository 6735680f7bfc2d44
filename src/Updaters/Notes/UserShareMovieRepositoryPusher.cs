/*
 * Records that a movie was shared with a contact. It skips the call when the pair of user id and
 * movie URL is already in the shared record, and otherwise adds the pair with the given state and
 * saves the user.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;

namespace Common.Updaters.Notes
{
    public class UserShareMovieRepositoryPusher : UserPropagedMovieRepositoryPusher
    {
        public UserShareMovieRepositoryPusher(UserConversations user, UserMoviePropaged element, UserPropagatedItemState state) : base(user, element, state)
        {
        }

        public override bool AreadyExist()
        {
            // This always returns false, and the duplicate check is done inside Push instead.
            return false;
        }

        public override void Push()
        {
            base.Push();
            // A duplicate pair returns before Commit, so nothing is written.
            if (User.Contacts.AreadySharedMovie(LocalElement.UserId, LocalElement.MovieUrl))
                return;
            User.Contacts.AddSharedMovies(LocalElement.UserId, LocalElement.MovieUrl, State);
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
