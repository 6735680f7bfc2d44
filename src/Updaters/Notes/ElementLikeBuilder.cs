using System;
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    /// <summary>
    /// True adds the liker's like once, false removes it, so a second call changes nothing.
    /// </summary>
    public class ElementLikeBuilder : IElementLikeBuilder
    {
        public void BuildLike(ILikeables likeables, string liker, bool toLike)
        {
            if (likeables.Likes == null)
                likeables.Likes = new List<Like>();

            if (!toLike)
            {
                likeables.Likes.RemoveAll(a => a.Liker == liker);
                return;
            }

            if (likeables.Likes.TrueForAll(a => a.Liker != liker))
                likeables.Likes.Add(new Like { Liker = liker, Date = DateTime.Now });
        }
    }
}
