/*
 * Writes the digest sentence about a tag the user likes and marks the news item at level 1.
 */
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;

namespace Common.ENews
{
	public class UserNewsSentenceTagFactory : UserNewsSentenceFactory
	{
		private readonly ElementLiked _tag;

		public UserNewsSentenceTagFactory(UserNewsTracked news, ElementLiked tag, string text)
			: base(news, text)
		{
			_tag = tag;
		}

		public override void Buid()
		{
			base.Buid();

			if (IsRepeat())
				return;

			TextBuild = TextBuild + (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
			TextBuild += string.Format(" {0} '{1}', un sujet que vous aimez. ", TextIntro, _tag.Name);

			News.Mark(1, true);
		}

		protected override bool IsRepeat()
		{
			// A plain substring test, so a tag such as "Drame" counts as a repeat if any earlier
			// text contains it.
			return Text.Contains(_tag.Name);
		}
	}
}
