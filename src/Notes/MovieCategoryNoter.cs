/*
 * Applies a user's note, like, dislike and comment actions on a movie critic element through two
 * pushers: one given the movie's link and one given the Cinema object. Every operation except Note
 * first looks the element up by id in MovieLiked.LocalCritics and throws ArgumentNullException
 * when it is absent. It then calls the same operation on both pushers, link-based first, and
 * finishes with Commit to write the movie and refresh the cache.
 */
using System;
using System.Linq;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;

namespace Common.Notes
{
	public class MovieCategoryNoter : MovieElementNoter
	{
		public MovieCategoryNoter(string identifier, string movieUrl)
			: base(identifier, movieUrl)
		{
		}

		/// <summary>
		/// Note takes the element directly instead of looking it up, so it works even when
		/// LocalCritics does not yet hold that element.
		/// </summary>
		public override void Note(ElementBaseLiked element)
		{
			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).Push();
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).Push();
			// Commit runs only after both pushers have been updated, so a failure in either pusher
			// leaves the movie unsaved.
			Commit();
		}

		/// <summary>
		/// The true flag marks a like. DisLikeNote passes false to the same Like call.
		/// </summary>
		public override void LikeNote(Guid elementId, string liker)
		{
			// The lookup searches only the user's own MovieLiked entry. If the base constructor
			// just created that entry, this lookup finds nothing and throws.
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).Like(liker, true);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).Like(liker, true);
			Commit();
		}

		public override void DisLikeNote(Guid elementId, string liker)
		{
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).Like(liker, false);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).Like(liker, false);
			Commit();
		}

		public override LocalComment AddCommentToNote(Guid elementId, string commentator, string comment)
		{
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			// A single comment instance is created and shared by both pushers, so both record the
			// same comment and id.
			var localComment = CommentFactory.CreateComment(commentator, comment);
			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).AddComment(localComment);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).AddComment(localComment);
			Commit();

			// The created comment is returned so the caller can learn its id for later replies or
			// removal.
			return localComment;
		}

		/// <summary>
		/// Removal is by comment id within the element's top-level comments.
		/// </summary>
		public override void RemoveCommentFromNote(Guid elementId, Guid commentId)
		{
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).RemoveComment(commentId);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).RemoveComment (commentId);
			Commit();
		}

		/// <summary>
		/// Likes a comment under the element. DisLikeComment makes the same call with false.
		/// </summary>
		public override void LikeComment(Guid elementId, Guid commentId, string liker)
		{
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).LikeComment(commentId, liker,
				true);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).LikeComment(commentId, liker, true);
			Commit();
		}

		public override void DisLikeComment(Guid elementId, Guid commentId, string liker)
		{
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).LikeComment(commentId, liker,
				false);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).LikeComment(commentId, liker, false);
			Commit();
		}

		/// <summary>
		/// Creates a reply under the parent comment commentId, using the same shared-instance
		/// pattern as AddCommentToNote.
		/// </summary>
		public override LocalComment AddCommentToComment(Guid elementId, Guid commentId, string commentator, string comment)
		{
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			var localComment = CommentFactory.CreateComment(commentator, comment);
			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).AddCommentToComment(commentId, localComment);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).AddCommentToComment(commentId, localComment);
			Commit();

			return localComment;
		}

		/// <summary>
		/// commentParentId identifies the comment that holds the reply and commentId identifies the
		/// reply to remove.
		/// </summary>
		public override void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId)
		{
			var element = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
			if (element == null)
				throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

			new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).RemoveCommentFromComment(commentParentId, commentId);
			new MovieEvaluatorItemRepositoryPusher(User, element, Movie).RemoveCommentFromComment(commentParentId, commentId);
			Commit();
		}
	}
}
