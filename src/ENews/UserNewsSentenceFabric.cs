/*
 * Chooses the digest sentence writer for a sentence type and casts the model to the type that
 * writer needs. One shared instance is reached through Instance.
 */
using System;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.ENews
{
	/// <summary>
	/// Gives the sentence factory of a sentence type, built over its news, model and text so far.
	/// </summary>
	public class UserNewsSentenceFabric
	{
		private static readonly Lazy<UserNewsSentenceFabric> _instance = new Lazy<UserNewsSentenceFabric>(() => new UserNewsSentenceFabric());

		public static UserNewsSentenceFabric Instance
		{
			get { return _instance.Value; }
		}

		public UserNewsSentenceFactory Get(UserNewsSentenceType type, UserNewsTracked news, object model, string text)
		{
			switch (type)
			{
				case UserNewsSentenceType.Movie:
					// The model must be a MovieLiked for Movie, a Cinema for CinemaActor and an
					// ElementLiked for Tag; any other type throws InvalidCastException.
					return new UserNewsSentenceMovieFactory(news, (MovieLiked)model, text);
				case UserNewsSentenceType.CinemaActor:
					return new UserNewsSentenceCinemaActorFactory(news, (Cinema)model, text);
				case UserNewsSentenceType.Tag:
					return new UserNewsSentenceTagFactory(news, (ElementLiked)model, text);
				default:
					// An enum value without a case throws rather than returning null.
					throw new ArgumentOutOfRangeException("type");
			}
		}
	}
}
