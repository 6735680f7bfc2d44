/*
 * Builds one Unity container on first request and maps each factory, builder and comment-provider
 * interface to its class; every caller of GetConfiguredContainer shares that instance.
 */
using System;
using Common.Factories;
using Common.Updaters.Notes;
using Unity;

namespace Common.Containers
{
    /// <summary>
    /// The one container that resolves the library's factories, builders and comment provider.
    /// </summary>
    public static class UnityContainerCommonBehavior
    {
        /// <summary>
        /// Lazy builds the container once, even under concurrent first calls. Unity's default
        /// registration gives a new instance on each Resolve.
        /// </summary>
        private static readonly Lazy<IUnityContainer> Container = new Lazy<IUnityContainer>(() =>
            new UnityContainer()
                .RegisterType<IMovieLikedFactory, MovieLikedFactory>()
                .RegisterType<ICommentFactory, CommentFactory>()
                .RegisterType<IElementLikeBuilder, ElementLikeBuilder>()
                .RegisterType<IElementCommentBuilder, ElementCommentBuilder>()
                .RegisterType<ILocalCommentProvider, LocalCommentProvider>());

        public static IUnityContainer GetConfiguredContainer()
        {
            return Container.Value;
        }
    }
}
