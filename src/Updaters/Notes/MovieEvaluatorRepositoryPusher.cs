/*
 * Abstract base for actions on a catalogue movie's evaluation. It holds the movie and the liked
 * element, resolves like, comment and comment-lookup helpers from the Unity container, and saves
 * the whole movie to the cinema store after each action. Actions on comments of comments are done
 * here, while Push and the actions on the element itself are left to subclasses.
 */
using System;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Notes
{
    public abstract class MovieEvaluatorRepositoryPusher : IEntityNoteActionor
    {
        protected readonly IElementLikeBuilder ElementLikeBuilder;
        protected readonly IElementCommentBuilder ElementCommentBuilder;
        private readonly ILocalCommentProvider _localCommentProvider;
        public abstract void Push();

        protected Cinema Movie { get; }
        protected ElementBaseLiked ElementLiked { get; }

        /// <summary>
        /// This constructor is private, so every instance goes through the protected one, which
        /// calls this first to resolve both builders.
        /// </summary>
        private MovieEvaluatorRepositoryPusher()
        {
            ElementLikeBuilder = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<IElementLikeBuilder>();
            ElementCommentBuilder = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<IElementCommentBuilder>();
        }

        protected MovieEvaluatorRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema movie) : this()
        {
            User = user;
            Movie = movie;
            ElementLiked = element;
            // This makes sure LocalCritics is never null for subclasses.
            if (Movie.LocalCritics == null)
                Movie.LocalCritics = new EvaluatePack();
            // The provider is given ElementLiked as its constructor parameter named
            // "commentables".
            _localCommentProvider = UnityContainerCommonBehavior.GetConfiguredContainer().Resolve<ILocalCommentProvider>(new ResolverOverride[] { new ParameterOverride("commentables", ElementLiked) });
        }

        protected UserConversations User { get; }

        /// <summary>
        /// Writes the whole Movie document. The cinema cache is not refreshed here.
        /// </summary>
        protected void Commit()
        {
            MongoContext.Instance.CinemaFactory.Update(Movie);
        }

        public abstract void Like(string liker, bool toLike = true);

        public void LikeComment(Guid commentId, string liker, bool toLike = true)
        {
            // The comment is looked up by id through the provider, and its like is then set or
            // cleared by toLike before saving.
            ElementLikeBuilder.BuildLike(_localCommentProvider.GetComment(commentId), liker, toLike);
            Commit();
        }

        public abstract void AddComment(LocalComment localComment);

        public void AddCommentToComment(Guid commentId, LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(_localCommentProvider.GetComment(commentId), localComment);
            Commit();
        }

        public abstract void RemoveComment(Guid commentId);
        public void RemoveCommentFromComment(Guid commentParentId, Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(_localCommentProvider.GetComment(commentParentId), commentId);
            Commit();
        }
    }
}
