/*
 * Checks whether a given name occurs, case-sensitively, in a tracked news item's title, or in its
 * description or content when those are non-empty.
 */
using Common.SharedObject.ENews;

namespace Common.ENews
{
	public class UserNewsChecker
	{
		private readonly UserNewsTracked _news;

		public UserNewsChecker(UserNewsTracked news)
		{
			_news = news;
		}

		public bool IsCheck(string name)
		{
			return _news.News.Title.Contains(name) ||
					 (!string.IsNullOrEmpty(_news.News.Description) && _news.News.Description.Contains(name)) ||
					 (!string.IsNullOrEmpty(_news.News.Content) && _news.News.Content.Contains(name));
		}
	}
}
