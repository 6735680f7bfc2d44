/*
 * Checks UserNewsFactory, which turns a news list, a user's liked films, persons and tags, and
 * optionally current films, into a French digest Text and an ordered UserNews list. Compute must
 * run before either is read. The first test expects one sentence per match, with matched news
 * listed before the rest. The second expects a fixed sentence when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ENews;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Xunit;

namespace Common.Tests
{
    public class NewsDigestTests
    {
        /// <summary>
        /// daysAgo moves Date back from now; the tests expect the aged items not to count as
        /// matches.
        /// </summary>
        private static News News(string title, string link, int daysAgo = 0)
        {
            return new News { Title = title, Link = link, Date = DateTime.Now.AddDays(-daysAgo) };
        }

        /// <summary>
        /// The test expects sentences for the film and the tag at degree 5, and none naming the
        /// degree-3 film or the degree-4 tag.
        /// </summary>
        private static UserConversations User()
        {
            var user = new UserConversations();
            user.Movies.Elements.Add(new MovieLiked { Degree = 5, Movie = new FilmBase { Name = "Amélie" } });
            user.Movies.Elements.Add(new MovieLiked { Degree = 3, Movie = new FilmBase { Name = "Météo" } });
            user.Persons.Elements.Add(new PersonLiked { Degree = 4, FullName = "Isabelle Huppert" });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Degree = 5, Name = "polar" });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Degree = 4, Name = "Cannes" });
            return user;
        }

        [Fact]
        public void ComputeWritesASentencePerMatchAndListsMatchedNewsFirst()
        {
            var news = new List<News>
            {
                News("Amélie, vingt ans après", "http://news/old", 3),
                News("Amélie revient au cinéma", "http://news/amelie"),
                new News { Title = "Entretien", Content = "Jean Dujardin se confie", Link = "http://news/actor", Date = DateTime.Now },
                News("Le retour du polar", "http://news/polar"),
                News("Isabelle Huppert à Cannes", "http://news/person"),
                News("Météo", "http://news/meteo"),
                News("Météo", "http://news/meteo")
            };
            // The actor news matches nothing the user liked; it matches only through this film's
            // cast, which yields the played-in-the-film sentence.
            var movies = new List<Cinema> { new Cinema { Name = "OSS 117", Actors = { new PersonBase { FullName = "Jean Dujardin" } } } };
            var factory = new UserNewsFactory(news, User(), movies);

            factory.Compute();

            // The opening is one of three phrasings, so the test accepts any of them instead of a
            // fixed string.
            Assert.Contains(new[] { "Aujourd'hui dans l'actu,", "Dans les news d'aujourd'hui,", "Dans les top d'aujourd'hui," }, a => factory.Text.TrimStart().StartsWith(a));
            Assert.Contains("votre film préféré Amélie.", factory.Text);
            Assert.Contains("'Jean Dujardin' qui a joué dans le film OSS 117.", factory.Text);
            Assert.Contains("'polar', un sujet que vous aimez.", factory.Text);
            Assert.DoesNotContain("Cannes", factory.Text);
            Assert.DoesNotContain("Météo", factory.Text);
            Assert.DoesNotContain("  ", factory.Text);
            Assert.EndsWith("Et d'autres news qui peuvent vous intéresser.", factory.Text);
            // The four matched same-day items come first, then the unmatched ones. The 3-day-old
            // Amélie item falls among the rest, and the two identical Météo items appear once.
            Assert.Equal(new[] { "http://news/amelie", "http://news/actor", "http://news/polar", "http://news/person", "http://news/old", "http://news/meteo" },
                factory.UserNews.Select(a => a.News.Link));
            // The person item is marked even though the text never mentions Cannes; the old item
            // that follows it is not marked.
            Assert.True(factory.UserNews[3].Marked);
            Assert.False(factory.UserNews[4].Marked);
        }

        [Fact]
        public void ComputeWithoutMatchGivesTheFallbackSentence()
        {
            // Without the movies argument no cast match is possible. The only Amélie item is two
            // days old and Météo is liked at degree 3, so nothing matches, yet both items are
            // still listed.
            var factory = new UserNewsFactory(new[] { News("Amélie", "http://news/old", 2), News("Météo", "http://news/meteo") }, User());

            factory.Compute();

            Assert.Equal("Voici quelques news qui vont vous intéresser!", factory.Text);
            Assert.Equal(2, factory.UserNews.Count);
        }
    }
}
