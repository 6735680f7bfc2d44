/*
 * Base for edits to one movie in a user's own list. The constructor finds that movie by URL and
 * resolves like, comment and comment-lookup helpers from the Unity container. Each action changes
 * ElementToAdd or one of its comments, then saves the user through RepositoryPusher.Commit.
 * Subclasses supply AreadyExist, Push, Update and Remove.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Notes
{
    public abstract class MovieLikedEvaluatorRepositoryPusher : RepositoryPusher, IEntityNoteActionor
    {
        protected readonly IElementLikeBuilder ElementLikeBuilder;
        protected readonly IElementCommentBuilder ElementCommentBuilder;
        private readonly ILocalCommentProvider _localCommentProvider;

        protected MovieLiked Movie { get; }

        protected MovieLikedEvaluatorRepositoryPusher(UserConversations user, IAddableToUserElements element, string movieUrl) :
            base(user, element)
        {
            // Fails at construction when the user has no movie list or the URL is not in it. When
            // two entries share the URL, the first one is edited, as the noters do.
            if (User.Movies == null)
                throw new Exception("User.Movies is null");

            Movie = User.Movies.Elements.FirstOrDefault(a => a.GetLink() == movieUrl);
            if (Movie == null)
                throw new Exception(String.Format("{0} is not exist from user's movie list", movieUrl));

            ElementLikeBuilder = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<IElementLikeBuilder>();
            ElementCommentBuilder = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<IElementCommentBuilder>();
            // The as-cast gives null when ElementToAdd is not an ElementBaseLiked, and that value
            // is what the provider receives as "commentables".
            var liked = ElementToAdd as ElementBaseLiked;
            _localCommentProvider = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<ILocalCommentProvider>(new ResolverOverride[] { new ParameterOverride("commentables", liked) });

        }

        /// <summary>
        /// Likes or unlikes the element itself for the given liker, depending on toLike.
        /// </summary>
        public void Like(string liker, bool toLike = true)
        {
            ElementLikeBuilder.BuildLike(ElementToAdd as ElementBaseLiked, liker, toLike);
            Commit();
        }

        /// <summary>
        /// Adds a top-level comment to the element. AddCommentToComment below instead finds a
        /// parent comment by id and nests the new one under it.
        /// </summary>
        public void AddComment(LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(ElementToAdd as ElementBaseLiked, localComment);
            Commit();
        }

        /// <summary>
        /// Removes a comment, by its id, from the element's own comments.
        /// </summary>
        public void RemoveComment(Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(ElementToAdd as ElementBaseLiked, commentId);
            Commit();
        }

        public void LikeComment(Guid commentId, string liker, bool toLike = true)
        {
            // Comment ids are resolved through the provider that was given the element at
            // construction.
            ElementLikeBuilder.BuildLike(_localCommentProvider.GetComment(commentId), liker, toLike);
            Commit();
        }

        public void AddCommentToComment(Guid commentId, LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(_localCommentProvider.GetComment(commentId), localComment);
            Commit();
        }

        public void RemoveCommentFromComment(Guid commentParentId, Guid commentId)
        {
            // The parent is found by its id, and commentId then names the reply to remove from it.
            ElementCommentBuilder.RemoveComment(_localCommentProvider.GetComment(commentParentId), commentId);
            Commit();
        }
    }
}
