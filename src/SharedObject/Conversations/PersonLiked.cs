/*
 * A liked element for a person, named by FullName.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class PersonLiked : ElementBaseLiked
    {
        [DataMember]
        public string FullName { get; set; }
    }
}
