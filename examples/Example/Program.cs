/*
 * Runs the library once against the configured store. It gets a film by link, or builds one, then
 * persists it and refreshes the in-memory cache. It then makes sure a user record exists with a
 * liked tag, likes and comments the film, notes its first actor's role, lists dramas and prints a
 * news digest. The film is read again after each change, so each step works on what the one before
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.ENews;
using Common.Notes;
using Common.Persisters;
using Common.Providers.Movies;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.Updaters.Movies;

namespace Example
{
    /// <summary>
    /// Stores a film and a user, likes, comments and notes the film, then lists the films and
    /// prints the user's news digest. Needs the MongoDB stand-in at the App.config setting.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            const string url = "http://films/quai-des-brumes";
            var film = new MoviesProvider().GetMovie(url) ?? new Cinema
            {
                Name = "Quai des brumes", Link = url, ReleaseDate = new DateTime(1938, 5, 18), SpectatorNote = 4.3, SeanceNumber = 12,
                Categories = { new CategoryBase { Name = "Drame" } },
                Actors = { new PersonBase { FullName = "Jean Gabin", Link = "http://persons/gabin" } }
            };
            new CinemaPersister(film).Persist();
            // UpdateItem replaces a cached film with the same Id rather than adding a second copy.
            CinemaEntitiesCache.Instance.UpdateItem(film);
            Console.WriteLine("Film stored: {0} ({1})", film.Name, film.Id);

            var users = MongoContext.Instance.UserConversationFactory;
            var user = users.GetUserByUserId("example-user") ?? new UserConversations { UserId = "example-user" };
            // The tag is added only when the list is empty, so repeated runs do not stack copies
            // of it.
            if (!user.TagsLikedForMovies.Elements.Any())
                user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "Croisette", Degree = 5 });
            // UpdateUser upserts, so a new record is stored and an existing one is replaced.
            users.UpdateUser(user);
            Console.WriteLine("User stored: {0}", user.UserId);

            new MovieLiker().Like(user.UserId, film.Id);
            var comment = new MovieCommentHandler().AddComment(user.UserId, film.Id, "Un classique.");
            // Read again by link so the printed counts come from what Like and AddComment stored,
            // not from the earlier object.
            film = new MoviesProvider().GetMovie(url);
            Console.WriteLine("Likes: {0}, comments: {1} ({2})", film.Likes.Count, film.Comments.Count, comment.Comment);

            // Actors[0] needs at least one actor; the film built above has one.
            new MovieActorNoter(user.UserId, url).Note(new RoleLiked { Person = film.Actors[0], Degree = 5, Comment = "Magistral" });
            film = new MoviesProvider().GetMovie(url);
            Console.WriteLine("Role noted: global note {0}, noters {1}", film.LocalCritics.GetGlobalNote(), film.LocalCritics.GetNotersCount());

            // Only the category filter is given; tags, participants and note are null and both
            // dates are DateTime.MinValue.
            var dramas = new MoviesByFilterProvider().GetList(new List<string> { "drame" }, null, DateTime.MinValue, DateTime.MinValue, null, null, MoviesSorterType.OrderByRelease);
            Console.WriteLine("Dramas: {0}", string.Join(", ", dramas.Select(a => a.Name)));

            var news = new[]
            {
                new News { Title = "Jean Gabin, la rétrospective", Link = "http://news/gabin", Date = DateTime.Now },
                new News { Title = "Des brumes sur la Croisette", Link = "http://news/brumes", Date = DateTime.Now }
            };
            // The user is read back from the store so the digest sees the saved record.
            var digest = new UserNewsFactory(news, users.GetUserByUserId(user.UserId), new List<Cinema> { film });
            digest.Compute();
            Console.WriteLine("News digest: {0}", digest.Text);
        }
    }
}
