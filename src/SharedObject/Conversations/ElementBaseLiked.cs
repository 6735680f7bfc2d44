using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Updaters.Notes;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// What a user notes: a degree and a pattern, with the likes and comments that others add.
    /// </summary>
    [DataContract]
    public abstract class ElementBaseLiked : ILikeables, ICommentables, IAddableToUserElements
    {
        protected ElementBaseLiked()
        {
            Likes = new List<Like>();
            Comments = new List<LocalComment>();
        }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Degree { get; set; }

        [DataMember]
        public string Pattern { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }
    }
}
