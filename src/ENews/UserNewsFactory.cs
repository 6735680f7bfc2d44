/*
 * Builds a personalised news selection and a French summary text for one user from a batch of news
 * items. Compute scans items dated within the last day against the user's liked movies (degree
 * above 3), the first actor of each supplied cinema entry, liked persons (degree above 3) and
 * liked movie tags (degree above 4). Each match records the item in UserNews, deduplicated by
 * link, and most kinds also append a generated sentence to Text. Afterwards every remaining item
 * is appended, and Text is wrapped with an intro and closing line or replaced by a default
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Evrifen.Service.Utilities;
using MoreLinq;

namespace Common.ENews
{
    public class UserNewsFactory
    {
        private readonly IList<UserNewsTracked> _news;
        private readonly UserConversations _user;
        private readonly IList<Cinema> _movies;
        /// <summary>
        /// This cap is checked before each sentence rather than after, so Text can end up longer
        /// than 180 by the length of the last sentence added.
        /// </summary>
        private const int maxlengthText = 180;

        private readonly string intro;

        public IList<UserNewsTracked> UserNews { get; private set; }
        public string Text { get; private set; } = "";

        private UserNewsFactory()
        {
            // Passes three semicolon-separated intro phrases to Utility.GetRndStr. The result is
            // prefixed to Text only when at least one sentence was built.
            intro = Utility.GetRndStr("Aujourd'hui dans l'actu, ; Dans les news d'aujourd'hui, ; Dans les top d'aujourd'hui, ", ";");
            UserNews = new List<UserNewsTracked>();
        }

        public UserNewsFactory(IEnumerable<News> news, UserConversations user)
            : this()
        {
            // Each News is wrapped in a UserNewsTracked so that matches can call Mark on it.
            _news = news.Select(a => new UserNewsTracked(a)).ToList();
            _user = user;
        }

        public UserNewsFactory(IEnumerable<News> news, UserConversations user, List<Cinema> movies)
            : this(news, user)
        {
            _movies = movies;
        }

        /// <summary>
        /// The current Text is handed to the sentence builder so it can detect repeats and choose
        /// capitalisation. Add runs even when the builder skipped a repeat, so the item is still
        /// selected.
        /// </summary>
        private void Compute(UserNewsSentenceType type, UserNewsTracked news, object model)
        {
            var sentence = UserNewsSentenceFabric.Instance.Get(type, news, model, Text);
            sentence.Buid();
            Text += sentence.TextBuild;
            Add(news);
        }

        public void Compute()
        {
            // The one-day window is measured from the local clock at the moment Compute runs.
            _news.Where(a => a.News.Date > DateTime.Now.AddDays(-1)).ForEach(news =>
            {
				var checker = new UserNewsChecker(news);
                // Ordering by descending degree means the most-liked movies get their sentences
                // before the length cap is reached.
                _user.Movies.Elements.OrderByDescending(a => a.Degree).Where(a => a.Degree > 3).ForEach(movie =>
				{
                    if (checker.IsCheck(movie.Movie.Name) && Text.Length < maxlengthText)
                    {
						Compute(UserNewsSentenceType.Movie, news, movie);
					}
				});

			    // _movies is null when the two-argument constructor was used, so actor matching is
			    // skipped.
			    if (_movies != null)
			        _movies.Where(a => a.Actors.Any()).ForEach(movie =>
			        {
                        if (checker.IsCheck(movie.Actors[0].FullName) && Text.Length < maxlengthText)
				        {
                            Compute(UserNewsSentenceType.CinemaActor, news, movie);
                        }
			        });
				
                if (_user.Persons != null)
                    _user.Persons.Elements.Where(a => a.Degree > 3).ForEach(person =>
					{
                        // Person matches add no sentence and ignore the length cap, so they are
                        // selected whenever they match.
                        if (checker.IsCheck(person.FullName))
						{
							news.Mark(1, true);
							Add(news);
						}
					});

				_user.TagsLikedForMovies.Elements.OrderByDescending(a => a.Degree).Where(a => a.Degree > 4).ForEach(tag =>
				{
                    if (checker.IsCheck(tag.Name) && Text.Length < maxlengthText)
					{
						Compute(UserNewsSentenceType.Tag, news, tag);
					}
				});
			});

			// Items not already selected are appended after the matched ones, including items
			// older than one day, so matched news always comes first.
			_news.ExceptBy(UserNews, e => e.News.Link).ForEach(a => Add(a));
			if (String.IsNullOrEmpty(Text))
			{
				Text = "Voici quelques news qui vont vous intéresser!";
			}
			else
			{
				Text = intro + Text + "\n Et d'autres news qui peuvent vous intéresser.";
			}
            Text = Utility.RemoveBlankSpace(Text);
		}

		/// <summary>
		/// Deduplicates by News.Link, so one item matched by several rules appears once, at its
		/// first position.
		/// </summary>
		private void Add(UserNewsTracked news)
		{
			if (!UserNews.Any(a => a.News.Link == news.News.Link))
			{
				UserNews.Add(news);
			}
		}
	}
}
