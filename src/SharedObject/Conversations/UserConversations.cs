using System.Runtime.Serialization;
using Common.SharedObject.Conversations.Contacts;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// A chat user's record: the movies, persons and tags the user likes, and the user's contacts.
    /// </summary>
    [DataContract]
    public class UserConversations : Data
    {
        public UserConversations()
        {
            Movies = new UserMovies();
            Persons = new UserElements<PersonLiked>();
            TagsLikedForMovies = new UserElements<ElementLiked>();
        }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public UserMovies Movies { get; set; }

        [DataMember]
        public UserElements<PersonLiked> Persons { get; set; }

        [DataMember]
        public UserElements<ElementLiked> TagsLikedForMovies { get; set; }

        [DataMember]
        public UserContactsSystem Contacts { get; set; }
    }
}
