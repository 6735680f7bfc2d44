/*
 * Checks the actor and category noters against the store shared by the store collection. A note
 * must land both in the user's liked film and in the film's LocalCritics, and a second note by the
 * same user replaces the first. Likes and comments on the noted element must round-trip through
 * the user record. Each test builds its own film and a fresh user, and reads every result back
 * from the store instead of from the objects it passed in.
 */
using System;
using System.Linq;
using Common.Datas;
using Common.Notes;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using Xunit;

namespace Common.Tests
{
    [Collection("store")]
    public class NoterTests
    {
        private const string Gabin = "http://persons/gabin";

        /// <summary>
        /// The two actors have distinct links, so a role is found by link, not by being the only
        /// cast member; the tests then use the returned film's Id and Link.
        /// </summary>
        private static Cinema Film()
        {
            return CatalogueTests.StoredFilm(new Cinema
            {
                Name = "Quai des brumes",
                Actors = { new PersonBase { FullName = "Jean Gabin", Link = Gabin }, new PersonBase { FullName = "Michèle Morgan", Link = "http://persons/morgan" } }
            });
        }

        /// <summary>
        /// Reloads the user on each call and picks the liked film by link, so assertions see what
        /// the noter persisted; Single fails if no entry, or more than one, has that link.
        /// </summary>
        private static MovieLiked StoredMovie(UserConversations user, Cinema film)
        {
            return MongoContext.Instance.UserConversationFactory.GetUserByUserId(user.UserId).Movies.Elements.Single(a => a.GetLink() == film.Link);
        }

        /// <summary>
        /// Reloads the film and expects exactly one evaluate element of the type, so repeated notes
        /// of one type must share it.
        /// </summary>
        private static EvaluateElement Critics(Cinema film, EvaluateElementType type)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemaById(film.Id).LocalCritics.EvaluateElements.Single(a => a.Type == type);
        }

        /// <summary>
        /// The eight operations on a noted element, each read back once from the user's record.
        /// </summary>
        private static void LikeAndComment(IMovieElementNoter noter, Guid elementId, Func<ElementBaseLiked> stored)
        {
            // stored is called after every step to reload the element, so each assertion checks
            // persisted state. The order matters: the reply must exist before it is liked, and it
            // is removed before its parent comment.
            noter.LikeNote(elementId, "fan");
            Assert.Equal("fan", stored().Likes.Single().Liker);
            noter.DisLikeNote(elementId, "fan");
            Assert.Empty(stored().Likes);

            var comment = noter.AddCommentToNote(elementId, "anne", "Superbe");
            Assert.Equal("Superbe", stored().Comments.Single(a => a.Id == comment.Id).Comment);
            var reply = noter.AddCommentToComment(elementId, comment.Id, "paul", "D'accord");
            // The reply must be nested under its parent comment, not added beside it.
            Assert.Equal(reply.Id, stored().Comments.Single().Comments.Single().Id);

            noter.LikeComment(elementId, reply.Id, "fan");
            Assert.Equal("fan", stored().Comments.Single().Comments.Single().Likes.Single().Liker);
            noter.DisLikeComment(elementId, reply.Id, "fan");
            Assert.Empty(stored().Comments.Single().Comments.Single().Likes);
            // Liking a comment Id that does not exist is expected to throw ArgumentNullException;
            // the last line expects the same for an unknown element Id.
            Assert.Throws<ArgumentNullException>(() => noter.LikeComment(elementId, Guid.NewGuid(), "fan"));

            noter.RemoveCommentFromComment(elementId, comment.Id, reply.Id);
            Assert.Empty(stored().Comments.Single().Comments);
            noter.RemoveCommentFromNote(elementId, comment.Id);
            Assert.Empty(stored().Comments);
            Assert.Throws<ArgumentNullException>(() => noter.LikeNote(Guid.NewGuid(), "fan"));
        }

        [Fact]
        public void ActorNoterNotesARoleOnBothSides()
        {
            var film = Film();
            var user = UserMoviesTests.StoredUser();

            // The second note on the same actor replaces the first. Only one role remains, with
            // degree 2 and the comment, and the critics item carries the same values with the user
            // as noter and the note as a double.
            new MovieActorNoter(user.UserId, film.Link).Note(new RoleLiked { Person = new PersonBase { Link = Gabin }, Degree = 4 });
            new MovieActorNoter(user.UserId, film.Link).Note(new RoleLiked { Person = new PersonBase { Link = Gabin }, Degree = 2, Comment = "Sobre" });

            var role = StoredMovie(user, film).Roles.Single();
            Assert.Equal(new object[] { Gabin, 2, "Sobre" }, new object[] { role.Actor.GetLink(), role.Degree, role.Comment });
            var item = (RoleEvaluateItem)Critics(film, EvaluateElementType.Role).Items.Single();
            Assert.Equal(new object[] { Gabin, user.UserId, 2.0, "Sobre" }, new object[] { item.ActorUrl, item.Noter, item.Note, item.Comment });

            // role.Id, read from the stored record, is the element Id that the like and comment
            // calls address.
            LikeAndComment(new MovieActorNoter(user.UserId, film.Link), role.Id, () => StoredMovie(user, film).Roles.Single());
        }

        [Fact]
        public void CategoryNoterNotesAnItemOnBothSides()
        {
            var film = Film();
            var user = UserMoviesTests.StoredUser();
            var other = UserMoviesTests.StoredUser();

            // The same user notes Scenario twice and another user notes Music once; the first user
            // keeps one element holding the later degree, 3.
            new MovieCategoryNoter(user.UserId, film.Link).Note(new MovieItemLiked { Id = Guid.NewGuid(), Type = EvaluateElementType.Scenario, Degree = 5 });
            new MovieCategoryNoter(user.UserId, film.Link).Note(new MovieItemLiked { Id = Guid.NewGuid(), Type = EvaluateElementType.Scenario, Degree = 3 });
            new MovieCategoryNoter(other.UserId, film.Link).Note(new MovieItemLiked { Id = Guid.NewGuid(), Type = EvaluateElementType.Music, Degree = 1 });

            var element = StoredMovie(user, film).LocalCritics.Elements.Single();
            Assert.Equal(3, element.Degree);
            Assert.Equal(3, Critics(film, EvaluateElementType.Scenario).Items.Single().Note);
            var critics = MongoContext.Instance.CinemaFactory.GetCinemaById(film.Id).LocalCritics;
            // The global note averages all items, (3 + 1) / 2 = 2, and both users count as noters.
            Assert.Equal(2, critics.GetGlobalNote());
            Assert.Equal(2, critics.GetNotersCount());

            LikeAndComment(new MovieCategoryNoter(user.UserId, film.Link), element.Id, () => StoredMovie(user, film).LocalCritics.Elements.Single());
        }

        [Fact]
        public void CategoryNoterNotesTheFirstEntryOfAFilmListedTwice()
        {
            var film = Film();
            var user = UserMoviesTests.StoredUser();
            // The film is pushed twice under different patterns with null critics, and the Music
            // item is not yet found for the user.
            foreach (var pattern in new[] { "Excellent", "Bad" })
                new RepositoryUserMoviesPusher(user, new MovieLiked { Pattern = pattern, Movie = new FilmBase { Link = film.Link }, LocalCritics = null }).Push();
            Assert.False(new MovieLikedEvaluatorItemRepositoryPusher(user, new MovieItemLiked { Type = EvaluateElementType.Music }, film.Link).AreadyExist());

            // Only the first listed entry receives the note; the second keeps null LocalCritics.
            new MovieCategoryNoter(user.UserId, film.Link).Note(new MovieItemLiked { Id = Guid.NewGuid(), Type = EvaluateElementType.Music, Degree = 4 });

            var movies = MongoContext.Instance.UserConversationFactory.GetUserByUserId(user.UserId).Movies.Elements;
            Assert.Equal(4, movies[0].LocalCritics.Elements.Single().Degree);
            Assert.Null(movies[1].LocalCritics);
        }

        [Fact]
        public void NotersRefuseAnUnknownUserOrFilm()
        {
            var film = Film();
            // Both constructors are expected to throw ArgumentNullException at once for an unknown
            // user Id or film link, before any note is made.
            Assert.Throws<ArgumentNullException>(() => new MovieActorNoter("nobody", film.Link));
            Assert.Throws<ArgumentNullException>(() => new MovieCategoryNoter(UserMoviesTests.StoredUser().UserId, "http://films/none"));
        }
    }
}
