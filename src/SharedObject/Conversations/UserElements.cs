using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// One list of a user's liked elements.
    /// </summary>
    [DataContract]
    public class UserElements<T> where T : ElementBaseLiked
    {
        public UserElements()
        {
            Elements = new List<T>();
        }

        [DataMember]
        public List<T> Elements { get; set; }
    }
}
