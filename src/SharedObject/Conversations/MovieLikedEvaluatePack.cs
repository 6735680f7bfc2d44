/*
 * Holds a user's notes on a film's critic categories as a list of MovieItemLiked, empty when
 * created.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class MovieLikedEvaluatePack
    {
        public MovieLikedEvaluatePack()
        {
            Elements = new List<MovieItemLiked>();
        }

        [DataMember]
        public List<MovieItemLiked> Elements { get; set; }
    }
}
