using System.Runtime.Serialization;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;

namespace Common.SharedObject.Conversations.Contacts
{
    /// <summary>
    /// A movie sent to a contact, with the state it was recorded in.
    /// </summary>
    [DataContract]
    public class UserMoviePropaged : IAddableToUserElements
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string MovieUrl { get; set; }

        [DataMember]
        public UserPropagatedItemState State { get; set; }
    }
}
