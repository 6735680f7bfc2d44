/*
 * Adds or removes one liker's like on an element, as toLike chooses.
 */
namespace Common.Updaters.Notes
{
    public interface IElementLikeBuilder
    {
        void BuildLike(ILikeables likeables, string liker, bool toLike);
    }
}
