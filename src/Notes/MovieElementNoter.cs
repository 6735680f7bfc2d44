/*
 * Loads the user and movie that every noter operation works on and ensures the user has a
 * MovieLiked entry for that movie. Construction resolves the movie-liked and comment factories
 * from the Unity container, then fetches the user by id and the movie by URL from MongoContext. It
 * throws ArgumentNullException when either is missing or the user's movie list is null. It then
 * reuses the entry whose link matches the movie, or creates one and appends it. Commit persists
 * the movie and then updates the entity cache.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Factories;
using Common.Repository;
using Common.Resources;
using Common.Updaters.Notes;
using Unity;

namespace Common.Notes
{
	public abstract class MovieElementNoter : IMovieElementNoter
	{
		private readonly IMovieLikedFactory _movieLikedFactory;
		protected readonly ICommentFactory CommentFactory;

		protected readonly UserConversations User;
		protected readonly Cinema Movie;
		protected readonly MovieLiked MovieLiked;

		public abstract void Note(ElementBaseLiked element);
		public abstract void LikeNote(Guid elementId, string liker);
		public abstract void DisLikeNote(Guid elementId, string liker);
		public abstract LocalComment AddCommentToNote(Guid elementId,string commentator, string comment);
		public abstract void RemoveCommentFromNote(Guid elementId, Guid commentId);
		public abstract void LikeComment(Guid elementId, Guid commentId, string liker);
		public abstract void DisLikeComment(Guid elementId, Guid commentId, string liker);
		public abstract LocalComment AddCommentToComment(Guid elementId, Guid commentId,string commentator, string comment);
		public abstract void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId);

		/// <summary>
		/// Private and chained from the protected constructor, so the factories are always resolved
		/// before the user and movie are loaded.
		/// </summary>
		private MovieElementNoter()
		{
			_movieLikedFactory = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<IMovieLikedFactory>();
			CommentFactory = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<ICommentFactory>();
		}

		protected MovieElementNoter(string identifier, string movieUrl) : this()
		{	

			User = MongoContext.Instance.UserConversationFactory.GetUserByUserId(identifier);
			if (User == null)
				throw new ArgumentNullException(string.Format("user with {0} does longer exist", identifier));

			Movie = MongoContext.Instance.CinemaFactory.GetCinemaByUrl(movieUrl);
			if (Movie == null)
				throw new ArgumentNullException(string.Format("movie with {0} url does longer exist", movieUrl));

			if (User.Movies.Elements == null)
				throw new ArgumentNullException(string.Format("{0} cannot be null","Elements"));

			// Entries are matched by GetLink equality, not by object identity.
			MovieLiked = User.Movies.Elements.FirstOrDefault(a => a.GetLink() == Movie.GetLink());
			if (MovieLiked != null)
				return;

			MovieLiked = _movieLikedFactory.Create(Movie);
			// The new entry is added only to the in-memory user list. Commit writes the Cinema,
			// not the user.
			User.Movies.Elements.Add(MovieLiked);
		}

		/// <summary>
		/// The repository is updated before the cache, so the cache item is refreshed only after
		/// the write call returns.
		/// </summary>
		protected void Commit()
		{
			MongoContext.Instance.CinemaFactory.Update(Movie);
			CinemaEntitiesCache.Instance.UpdateItem(Movie);
		}
	}
}
