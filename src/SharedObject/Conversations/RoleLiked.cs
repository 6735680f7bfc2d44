using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// A user's note on an actor's role. Actor is the same value as Person.
    /// </summary>
    [DataContract]
    public class RoleLiked : ElementBaseLiked
    {
        [DataMember]
        public PersonBase Person { get; set; }

        public PersonBase Actor
        {
            get { return Person; }
        }
    }
}
