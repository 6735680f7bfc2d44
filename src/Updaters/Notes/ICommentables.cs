/*
 * An element with a LocalComment list, which ElementCommentBuilder creates when it is null.
 */
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ICommentables
    {
        List<LocalComment> Comments { get; set; }
    }
}
