/*
 * Checks the repository pushers on a user's record. Liked films are deduplicated by link and
 * pattern and can be removed by pattern. Shared and notified films are each recorded once.
 * StoredUser, also used by NoterTests, stores a user under a unique Id; Reload reads the record
 * back after the pushes.
 */
using System;
using System.Linq;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Common.Updaters.Notes;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;
using Xunit;

namespace Common.Tests
{
    [Collection("store")]
    public class UserMoviesTests
    {
        internal static UserConversations StoredUser()
        {
            // The Guid suffix keeps each test's user separate from others in the shared store.
            var user = new UserConversations { UserId = "user-" + Guid.NewGuid() };
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            return user;
        }

        private static UserConversations Reload(UserConversations user)
        {
            return MongoContext.Instance.UserConversationFactory.GetUserByUserId(user.UserId);
        }

        private static MovieLiked Liked(string pattern)
        {
            // Each call gets a new Id but the same link, so duplicate detection cannot rest on the
            // Id.
            return new MovieLiked { Id = Guid.NewGuid(), Pattern = pattern, Movie = new FilmBase { Name = "Zazie", Link = "http://films/zazie" } };
        }

        [Fact]
        public void PushKeepsOneMoviePerLinkAndPatternAndRemoveTakesItOut()
        {
            var user = StoredUser();

            // Pushing Excellent twice keeps one entry; Bad under the same link is a separate
            // entry, appended in push order.
            new RepositoryUserMoviesPusher(user, Liked("Excellent")).Push();
            new RepositoryUserMoviesPusher(user, Liked("Excellent")).Push();
            new RepositoryUserMoviesPusher(user, Liked("Bad")).Push();
            Assert.Equal(new[] { "Excellent", "Bad" }, Reload(user).Movies.Elements.Select(a => a.Pattern));
            Assert.True(new RepositoryUserMoviesPusher(user, Liked("Bad")).AreadyExist());

            // Remove takes out only the entry whose pattern matches, leaving Bad.
            new RepositoryUserMoviesPusher(user, Liked("Excellent")).Remove();
            Assert.Equal("Bad", Reload(user).Movies.Elements.Single().Pattern);
            Assert.False(new RepositoryUserMoviesPusher(user, Liked("Excellent")).AreadyExist());
        }

        [Fact]
        public void ShareAndNotifyRecordAMovieOnce()
        {
            var user = StoredUser();
            // The state values are casts of 1 and 2; the test only needs them to differ.
            var sent = (UserPropagatedItemState)1;
            // The factory gives each pusher a new but equal object, so the existing record must be
            // recognised by content, not by reference.
            Func<UserMoviePropaged> movie = () => new UserMoviePropaged { UserId = "contact", MovieUrl = "http://films/zazie" };

            new UserShareMovieRepositoryPusher(user, movie(), sent).Push();
            // A second push for the same contact and film does not overwrite; the stored state
            // stays the first one.
            new UserShareMovieRepositoryPusher(user, movie(), (UserPropagatedItemState)2).Push();
            new UserNotifiedMovieRepositoryPusher(user, movie(), sent).Push();
            new UserNotifiedMovieRepositoryPusher(user, movie(), (UserPropagatedItemState)2).Push();

            var contacts = Reload(user).Contacts;
            Assert.Equal(sent, contacts.SharedMovies.Single().State);
            Assert.Equal(sent, contacts.NotifiedMovies.Single().State);
            Assert.Equal("contact", contacts.NotifiedMovies.Single().UserId);
        }
    }
}
