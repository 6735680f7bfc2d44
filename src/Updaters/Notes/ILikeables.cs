/*
 * An element with a Like list, which ElementLikeBuilder creates when it is null.
 */
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ILikeables
    {
        List<Like> Likes { get; set; }
    }
}
