/*
 * Writes a user's note on one critic category of a catalogue movie into its LocalCritics, then
 * commits. Push fills an item from the CreateItem hook with the noter, degree and comment. It then
 * finds or adds the EvaluateElement of Type and swaps out the items IsSameNote matches. Like and
 * comment calls edit the liked element itself through the inherited builders, and each is followed
 * by Commit.
 */
using System;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    /// <summary>
    /// Records the user's note on one critic category of a catalogue movie, in its LocalCritics:
    /// one EvaluateItem per noter under the category's EvaluateElement.
    /// </summary>
    public class MovieEvaluatorItemRepositoryPusher : MovieEvaluatorRepositoryPusher
    {
        public MovieEvaluatorItemRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema movie) :
            base(user, element, movie)
        {
        }

        protected virtual EvaluateElementType Type
        {
            // A pusher on any element other than a MovieItemLiked fails here unless a subclass
            // overrides Type, as the role pusher does with Role.
            get { return ((MovieItemLiked)ElementLiked).Type; }
        }

        protected virtual EvaluateItem CreateItem()
        {
            return new EvaluateItem();
        }

        /// <summary>
        /// True for the noter's earlier item, which the new one replaces.
        /// </summary>
        protected virtual bool IsSameNote(EvaluateItem item)
        {
            return item.Noter == User.UserId;
        }

        public override void Push()
        {
            var item = CreateItem();
            item.Noter = User.UserId;
            item.Note = ElementLiked.Degree;
            item.Comment = ElementLiked.Comment;

            var evaluateElement = Movie.LocalCritics.EvaluateElements.FirstOrDefault(a => a.Type == Type);
            if (evaluateElement == null)
            {
                evaluateElement = new EvaluateElement { Type = Type };
                Movie.LocalCritics.EvaluateElements.Add(evaluateElement);
            }

            // Removing before adding keeps one item per noter: noting Music 3 and then 4 leaves
            // only the 4.
            evaluateElement.Items.RemoveAll(IsSameNote);
            evaluateElement.Items.Add(item);
            Commit();
        }

        public override void Like(string liker, bool toLike = true)
        {
            ElementLikeBuilder.BuildLike(ElementLiked, liker, toLike);
            Commit();
        }

        public override void AddComment(LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(ElementLiked, localComment);
            Commit();
        }

        public override void RemoveComment(Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(ElementLiked, commentId);
            Commit();
        }
    }
}
