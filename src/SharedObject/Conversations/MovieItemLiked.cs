using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// A user's note on one critic category of a film.
    /// </summary>
    [DataContract]
    public class MovieItemLiked : ElementBaseLiked
    {
        [DataMember]
        public EvaluateElementType Type { get; set; }
    }
}
