using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// A film in a user's list, with the user's notes on its roles and critic categories.
    /// </summary>
    [DataContract]
    public class MovieLiked : ElementBaseLiked
    {
        public MovieLiked()
        {
            Roles = new List<RoleLiked>();
            LocalCritics = new MovieLikedEvaluatePack();
        }

        [DataMember]
        public FilmBase Movie { get; set; }

        [DataMember]
        public List<RoleLiked> Roles { get; set; }

        [DataMember]
        public MovieLikedEvaluatePack LocalCritics { get; set; }

        public string GetLink()
        {
            return Movie.GetLink();
        }
    }
}
