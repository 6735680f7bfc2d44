/*
 * Writes the digest sentence about a user's favourite film and marks the news item at level 2.
 */
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;

namespace Common.ENews
{
	public class UserNewsSentenceMovieFactory : UserNewsSentenceFactory
	{
		private readonly MovieLiked _movie;

		public UserNewsSentenceMovieFactory(UserNewsTracked news, MovieLiked movie, string text)
			: base(news, text)
		{
			_movie = movie;
		}

		public override void Buid()
		{
			base.Buid();

			// When the film name is already in the digest, TextBuild stays empty and the mark is
			// unchanged.
			if (IsRepeat())
				return;

			// Starts with "on " while the digest has no text, "On " after that.
			TextBuild = TextBuild + (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
			TextBuild += string.Format(" {0} votre film préféré {1}. ", TextIntro, _movie.Movie.Name);

			News.Mark(2, true);
		}

		protected override bool IsRepeat()
		{
			return Text.Contains(_movie.Movie.Name);
		}
	}
}
