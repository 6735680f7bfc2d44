/*
 * Builds the sentence for a news item that mentions the first actor of a cinema entry, skips it
 * when the actor or film name already appears in the accumulated text, and otherwise calls
 * News.Mark(3, true).
 */
using System;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;

namespace Common.ENews
{
	public class UserNewsSentenceCinemaActorFactory : UserNewsSentenceFactory
	{
		private readonly Cinema _cinema;

		public UserNewsSentenceCinemaActorFactory(UserNewsTracked news, Cinema cinema, string text)
			: base(news, text)
		{
			_cinema = cinema;
		}

		public override void Buid()
		{
			base.Buid();

			if (IsRepeat())
				return;

			// Lowercase "on" is used when nothing precedes it, because the intro phrase ending in
			// a comma comes first.
			TextBuild = TextBuild + (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
			TextBuild += string.Format(" {0} '{1}' qui a joué dans le film {2}. ", TextIntro, _cinema.Actors[0].FullName, _cinema.Name);

			News.Mark(3, true);
		}

		protected override bool IsRepeat()
		{
			return Text.Contains(_cinema.Actors[0].FullName) || Text.Contains(_cinema.Name);
		}
	}
}
