/*
 * Integration tests of the movie catalogue. Each test stores films through CinemaPersister and
 * CinemaEntitiesCache, then drives MovieLiker, MovieCommentHandler or a movie provider and checks
 * the result. Likes and comments are checked both in the copy read back through MongoContext and
 * in the cache. The tests share the store collection, so xUnit does not run them in parallel, and
 * a fresh tag or fixed names keep the list tests apart from other stored films.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Persisters;
using Common.Providers.Movies;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.Updaters.Movies;
using Xunit;

namespace Common.Tests
{
    [Collection("store")]
    public class CatalogueTests
    {
        /// <summary>
        /// Stores a film as the catalogue does and puts it in the cache.
        /// </summary>
        internal static Cinema StoredFilm(Cinema cinema)
        {
            // A film without a link gets a new random one; a link that is already set is kept.
            cinema.Link = cinema.Link ?? "http://films/" + Guid.NewGuid();
            new CinemaPersister(cinema).Persist();
            // The tests read the cache as well as the store, so the film goes into both.
            CinemaEntitiesCache.Instance.UpdateItem(cinema);
            return cinema;
        }

        private static Cinema Cached(string id)
        {
            return CinemaEntitiesCache.Instance.Single(a => a.Id == id);
        }

        [Fact]
        public void LikeKeepsOneLikePerPersonAndDislikeRemovesIt()
        {
            var id = StoredFilm(new Cinema { Name = "Playtime" }).Id;
            var liker = new MovieLiker();

            liker.Like("anne", id);
            liker.Like("anne", id);
            Assert.Equal("anne", MongoContext.Instance.CinemaFactory.GetCinemaById(id).Likes.Single().Liker);
            Assert.Single(Cached(id).Likes);

            liker.Dislike("anne", id);
            Assert.Empty(MongoContext.Instance.CinemaFactory.GetCinemaById(id).Likes);
            Assert.Empty(Cached(id).Likes);
            // Assert.Throws accepts only Exception itself, so a derived exception type would fail
            // this check, here and at the removal below.
            Assert.Throws<Exception>(() => liker.Like("anne", "unknown"));
        }

        [Fact]
        public void CommentIsAddedThenRemoved()
        {
            var id = StoredFilm(new Cinema { Name = "Jour de fête" }).Id;
            var handler = new MovieCommentHandler();

            var comment = handler.AddComment("anne", id, "Drôle");
            Assert.Equal("Drôle", MongoContext.Instance.CinemaFactory.GetCinemaById(id).Comments.Single(a => a.Id == comment.Id).Comment);
            Assert.Single(Cached(id).Comments);

            handler.Remove(comment.Id, id);
            Assert.Empty(MongoContext.Instance.CinemaFactory.GetCinemaById(id).Comments);
            Assert.Empty(Cached(id).Comments);
            Assert.Throws<Exception>(() => handler.Remove(comment.Id, "unknown"));
        }

        [Fact]
        public void GetListAppliesEachFilterThenSortsAndPages()
        {
            // The filter passes this tag upper-cased with a leading space, so every expected
            // result relies on tag matching that ignores case and outer spaces.
            var tag = Guid.NewGuid().ToString("N");
            StoredFilm(new Cinema
            {
                Name = "F1", Tags = new List<string> { tag }, Categories = { new CategoryBase { Name = "Drame" } },
                ReleaseDate = new DateTime(2020, 1, 10), SpectatorNote = 3.5, SeanceNumber = 3,
                Actors = { new PersonBase { FullName = "Jean Gabin " } }, Photos = { new CinemaPhoto { Image = "f1.jpg" } }
            });
            StoredFilm(new Cinema
            {
                Name = "F2", Tags = new List<string> { tag }, Categories = { new CategoryBase { Name = "Comédie" } },
                ReleaseDate = new DateTime(2021, 5, 1), SpectatorNote = 4.2, SeanceNumber = 7,
                Directors = { new PersonBase { FullName = "Agnès Varda" } }, Photo = "f2.jpg"
            });
            StoredFilm(new Cinema
            {
                Name = "F3", Tags = new List<string> { tag }, Categories = { new CategoryBase { Name = "Drame" } },
                ReleaseDate = new DateTime(2022, 3, 1), SpectatorNote = 2, SeanceNumber = 1,
                Writers = { new PersonBase { FullName = "Jacques Prévert" } }
            });
            var provider = new MoviesByFilterProvider();
            Func<List<string>, DateTime, DateTime, List<string>, NoteArgumentEnity, MoviesSorterType, int, int, string> names =
                (categories, start, end, participants, note, sorter, from, offset) => string.Concat(
                    provider.GetList(categories, new List<string> { " " + tag.ToUpper() }, start, end, participants, note, sorter, from, offset).Select(a => a.Name));
            var none = DateTime.MinValue;

            // With no sorter and a count of -1, all three come back as F3, F2, F1: latest release
            // first, which is also the reverse of storing order.
            Assert.Equal("F3F2F1", names(null, none, none, null, null, MoviesSorterType.None, 0, -1));
            // Start 2 with count 1 picks F1, which has only Photos, so the provider must fill
            // Photo from its photo.
            Assert.Equal("f1.jpg", provider.GetList(null, new List<string> { tag }, none, none, null, null, MoviesSorterType.None, 2, 1).Single().Photo);
            // The category " drame " must match "Drame" on F3 and F1.
            Assert.Equal("F3F1", names(new List<string> { " drame " }, none, none, null, null, MoviesSorterType.None, 0, -1));
            Assert.Equal("F2", names(null, new DateTime(2021, 1, 1), new DateTime(2021, 12, 31), null, null, MoviesSorterType.None, 0, -1));
            // "Jean Gabin " carries a trailing space, and a list of names matches any film that
            // has one of them, as actor, writer or, below, director.
            Assert.Equal("F3F1", names(null, none, none, new List<string> { "jean gabin", "Jacques Prévert" }, null, MoviesSorterType.None, 0, -1));
            Assert.Equal("F2", names(null, none, none, new List<string> { "agnès varda" }, null, MoviesSorterType.None, 0, -1));
            // Equal 4 must give F2's 4.2 and not F1's 3.5, so exact equality would return nothing;
            // Equal 2 gives F3's 2.
            Assert.Equal("F2", names(null, none, none, null, new NoteArgumentEnity { Note = 4, Operator = NoteOperatorEnum.Equal }, MoviesSorterType.None, 0, -1));
            Assert.Equal("F3", names(null, none, none, null, new NoteArgumentEnity { Note = 2, Operator = NoteOperatorEnum.Equal }, MoviesSorterType.None, 0, -1));
            // GreatThan 3 takes 4.2 and 3.5, and LessThan 3 takes only 2.
            Assert.Equal("F2F1", names(null, none, none, null, new NoteArgumentEnity { Note = 3, Operator = NoteOperatorEnum.GreatThan }, MoviesSorterType.None, 0, -1));
            Assert.Equal("F3", names(null, none, none, null, new NoteArgumentEnity { Note = 3, Operator = NoteOperatorEnum.LessThan }, MoviesSorterType.None, 0, -1));
            // Seance numbers 1, 3 and 7 put F1, with 3, at index 1.
            Assert.Equal("F1", names(null, none, none, null, null, MoviesSorterType.OrderBySeanceNumber, 1, 1));
        }

        [Fact]
        public void AlwaysProjectedListsRecentFilmsMostShownFirst()
        {
            var names = new[] { "Récent", "Très vu", "Ancien" };
            StoredFilm(new Cinema { Name = names[0], ReleaseDate = DateTime.Now.AddDays(-10), SeanceNumber = 50 });
            StoredFilm(new Cinema { Name = names[1], ReleaseDate = DateTime.Now.AddDays(-20), SeanceNumber = 80 });
            // Ancien has the most seances, 999, but at three months old it must fall outside the
            // recent window, which lies between 20 days and three months.
            StoredFilm(new Cinema { Name = names[2], ReleaseDate = DateTime.Now.AddMonths(-3), SeanceNumber = 999 });

            // Only this test's names are kept, since other stored films may also qualify.
            var movies = new MoviesAlwaysProjectedProvider().GetMovies().Where(a => names.Contains(a.Name));

            // The two recent films come most shown first: 80 seances before 50.
            Assert.Equal(new[] { "Très vu", "Récent" }, movies.Select(a => a.Name));
        }
    }
}
