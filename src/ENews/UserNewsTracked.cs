using Common.SharedObject.ENews;

namespace Common.ENews
{
	/// <summary>
	/// A news item as it is offered to one user, with the mark its matches gave it.
	/// </summary>
	public class UserNewsTracked
	{
		public UserNewsTracked(News news)
		{
			News = news;
		}

		public News News { get; private set; }

		public int Level { get; private set; }

		public bool Marked { get; private set; }

		public void Mark(int level, bool marked)
		{
			Level = level;
			Marked = marked;
		}
	}
}
