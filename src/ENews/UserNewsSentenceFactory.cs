using Evrifen.Service.Utilities;

namespace Common.ENews
{
	/// <summary>
	/// Writes one sentence of a user's news digest. Text is what the digest holds so far, so that a
	/// sentence is not repeated.
	/// </summary>
	public abstract class UserNewsSentenceFactory
	{
		protected UserNewsSentenceFactory(UserNewsTracked news, string text)
		{
			News = news;
			Text = text;
		}

		public UserNewsTracked News { get; private set; }

		public string Text { get; private set; }

		public string TextBuild { get; protected set; }

		protected string TextIntro { get; private set; }

		/// <summary>
		/// Starts an empty sentence and picks its verb at random.
		/// </summary>
		public virtual void Buid()
		{
			TextBuild = "";
			TextIntro = Utility.GetRndStr("parle de;évoque;cite", ";");
		}

		protected abstract bool IsRepeat();
	}
}
