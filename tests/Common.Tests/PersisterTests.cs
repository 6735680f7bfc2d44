/*
 * Checks the persisters against the shared store. The cinema, person and series persisters insert
 * on their first Persist and update the same documents on the next. The news and projected-movie
 * persisters write whole lists. Stored reads documents by Id through the MongoDB driver, bypassing
 * the application's factories, so the checks see what reached the collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Persisters;
using Common.Providers.Movies;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.ENews;
using Common.SharedObject.ESeries;
using Common.SharedObject.Persons;
using MongoDB.Driver;
using Xunit;

namespace Common.Tests
{
    [Collection("store")]
    public class PersisterTests
    {
        private readonly StoreFixture _store;

        public PersisterTests(StoreFixture store)
        {
            _store = store;
        }

        private T Stored<T>(string collection, string id) where T : Data
        {
            // Single fails when no document has the Id.
            return _store.Database.GetCollection<T>(collection).Find(a => a.Id == id).Single();
        }

        [Fact]
        public void PersistInsertsThenUpdatesEachKind()
        {
            var cinema = new Cinema { Name = "Le Mépris", Link = "http://films/mepris" };
            var person = new Person { FullName = "Brigitte Bardot" };
            var series = new Series { Name = "Maigret" };
            // This is a factory, so the second pass uses new persister objects over the same
            // entities; the update then depends on the Id the first Persist wrote into them.
            Func<Persister[]> persisters = () => new Persister[] { new CinemaPersister(cinema), new PersonPersister(person), new SeriesPersister(series) };
            foreach (var persister in persisters())
            {
                Assert.True(persister.IsReady());
                persister.Persist();
            }
            Assert.False(string.IsNullOrEmpty(cinema.Id));
            Assert.Equal("Brigitte Bardot", Stored<Person>("Persons", person.Id).FullName);

            cinema.SeanceNumber = 12;
            person.FullName = "B. Bardot";
            series.Name = "Maigret (1991)";
            persisters().ToList().ForEach(a => a.Persist());
            // The cinema is checked through MoviesProvider by link and the others by Id; all three
            // must show the changed values.
            Assert.Equal(12, new MoviesProvider().GetMovie("http://films/mepris").SeanceNumber);
            Assert.Equal("B. Bardot", Stored<Person>("Persons", person.Id).FullName);
            Assert.Equal("Maigret (1991)", Stored<Series>("Series", series.Id).Name);
            // A null entity leaves the persister not ready, just as an empty news list does below.
            Assert.False(new CinemaPersister(null).IsReady());
        }

        [Fact]
        public void NewsAndProjectedMoviesPersistAsBatches()
        {
            var news = new List<News> { new News { Title = "Cannes", Link = "http://news/cannes" } };
            Assert.False(new NewsPersister(new List<News>()).IsReady());
            new NewsPersister(news).Persist();
            Assert.Equal("Cannes", Stored<News>("News", news[0].Id).Title);

            var films = new[] { "http://films/week-a", "http://films/week-b" }.Select(a => new Cinema { Name = a, Link = a }).ToList();
            // The films are stored before their projected entries are persisted.
            films.ForEach(a => MongoContext.Instance.CinemaFactory.Add(a));
            // This earlier batch for the same type names a link with no stored film; the
            // provider's result must still hold exactly the two new links.
            new ProjectedMoviePersister(MovieProjectedType.ThisWeek, new[] { new ProjectedMovie { Link = "http://films/old" } }).Persist();
            var persister = new ProjectedMoviePersister(MovieProjectedType.ThisWeek, films.Select(a => new ProjectedMovie { Link = a.Link }));
            Assert.True(persister.IsReady());
            persister.Persist();

            // Both sides are sorted, so only the set of links is compared, not their order.
            Assert.Equal(films.Select(a => a.Link).OrderBy(a => a), new MoviesThisWeekProvider().GetMovies().Select(a => a.Link).OrderBy(a => a));
        }
    }
}
