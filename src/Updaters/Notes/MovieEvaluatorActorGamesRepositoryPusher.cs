using System;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    /// <summary>
    /// Records the user's note on one actor's role of a catalogue movie: a RoleEvaluateItem with
    /// the actor's url, one per noter and actor.
    /// </summary>
    public class MovieEvaluatorActorGamesRepositoryPusher : MovieEvaluatorItemRepositoryPusher
    {
        private readonly RoleLiked _roleLiked;

        public MovieEvaluatorActorGamesRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema movie) :
            base(user, element, movie)
        {
            // Construction fails unless the element is a RoleLiked.
            _roleLiked = element as RoleLiked;
            if (_roleLiked == null)
                throw new Exception("impossible to cast ElementLiked to RoleLiked");
        }

        protected override EvaluateElementType Type
        {
            get { return EvaluateElementType.Role; }
        }

        protected override EvaluateItem CreateItem()
        {
            return new RoleEvaluateItem { ActorUrl = _roleLiked.Person.GetLink() };
        }

        protected override bool IsSameNote(EvaluateItem item)
        {
            var role = item as RoleEvaluateItem;
            return base.IsSameNote(item) && role != null && role.ActorUrl == _roleLiked.Person.GetLink();
        }
    }
}
