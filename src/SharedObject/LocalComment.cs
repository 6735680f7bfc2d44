/*
 * Data-contract comment that holds its own likes and nested replies, so comments form a tree of
 * LocalComment objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Updaters.Notes;

namespace Common.SharedObject
{
    [DataContract]
    public class LocalComment : ILikeables, ICommentables
    {
        public LocalComment()
        {
            // Both lists start empty, so likes and replies can be added at once. Data-contract
            // deserialization does not run this constructor.
            Comments = new List<LocalComment>();
            Likes = new List<Like>();
        }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string Commentator { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }
    }
}
