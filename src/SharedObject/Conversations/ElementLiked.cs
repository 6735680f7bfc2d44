/*
 * A liked element named by Name, with an optional Image; a user's liked tags are kept as these.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class ElementLiked : ElementBaseLiked
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Image { get; set; }
    }
}
