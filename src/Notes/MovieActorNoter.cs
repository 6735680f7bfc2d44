/*
 * Applies note actions on one role of a movie through two pushers: posting it, liking or disliking
 * it, and adding, removing, liking or disliking comments and replies. Every method except Note
 * first looks the role up by id in MovieLiked.Roles. It then runs the same operation through a
 * MovieLikedEvaluatorActorGamesRepositoryPusher built from Movie.GetLink() and a
 * MovieEvaluatorActorGamesRepositoryPusher built from the whole Movie, both for the current User.
 * Commit runs once, after both pushers return, so an exception from either one skips it.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using System;
using System.Linq;

namespace Common.Notes
{
    public class MovieActorNoter : MovieElementNoter
    {
        public MovieActorNoter(string identifier, string movieUrl)
            : base(identifier, movieUrl)
        {

        }

        /// <summary>
        /// Takes the element as given, with no lookup in MovieLiked.Roles, and pushes it whole
        /// through both pushers before committing.
        /// </summary>
        public override void Note(ElementBaseLiked element)
        {
            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, element, Movie.GetLink()).Push();

            new MovieEvaluatorActorGamesRepositoryPusher(User, element, Movie).Push();

            Commit();
        }

        public override void LikeNote(Guid elementId, string liker)
        {
            // FirstOrDefault yields null when no role has this id, and the check below turns that
            // into an exception; every method below opens with the same lookup and check.
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            // A missing role stops the call before either pusher or Commit runs, so neither pusher
            // is touched; the formatted text is passed as the exception's only argument.
            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).Like(liker);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).Like(liker);

            Commit();
        }

        public override void DisLikeNote(Guid elementId, string liker)
        {
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            // Same steps as LikeNote, except that false is passed as the second argument of Like;
            // that flag is the only difference between a dislike and a like here.
            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).Like(liker, false);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).Like(liker, false);

            Commit();
        }

        public override LocalComment AddCommentToNote(Guid elementId, string commentator, string comment)
        {
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            // The comment is built once, and that same value goes to both pushers and back to the
            // caller, rather than each pusher getting its own.
            var commentaire = CommentFactory.CreateComment(commentator, comment);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).AddComment(commentaire);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).AddComment(commentaire);

            Commit();

            return commentaire;
        }

        public override void RemoveCommentFromNote(Guid elementId, Guid commentId)
        {
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).RemoveComment(commentId);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).RemoveComment(commentId);

            Commit();
        }

        public override void LikeComment(Guid elementId, Guid commentId, string liker)
        {
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).LikeComment(commentId, liker);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).LikeComment(commentId, liker);

            Commit();
        }

        public override void DisLikeComment(Guid elementId, Guid commentId, string liker)
        {
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            // Reuses LikeComment with false, as DisLikeNote does with Like.
            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).LikeComment(commentId, liker, false);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).LikeComment(commentId, liker, false);

            Commit();
        }

        public override LocalComment AddCommentToComment(Guid elementId, Guid commentId, string commentator, string comment)
        {
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            var commentaire = CommentFactory.CreateComment(commentator, comment);

            // commentId names the parent comment, and the reply created above is attached under it
            // in both pushers.
            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).AddCommentToComment(commentId, commentaire);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).AddCommentToComment(commentId, commentaire);

            Commit();

            return commentaire;
        }

        public override void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId)
        {
            var role = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);

            if (role == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));

            // Both the parent id and the reply id are forwarded, so each pusher removes the reply
            // from under that parent.
            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, role, Movie.GetLink()).RemoveCommentFromComment(commentParentId, commentId);

            new MovieEvaluatorActorGamesRepositoryPusher(User, role, Movie).RemoveCommentFromComment(commentParentId, commentId);

            Commit();
        }
    }
}
