using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class UserMovies : UserElements<MovieLiked>
    {
        /// <summary>
        /// Removes the entries with the movie's link and Pattern.
        /// </summary>
        public void RemoveElement(MovieLiked movie)
        {
            Elements.RemoveAll(a => a.GetLink() == movie.GetLink() && a.Pattern == movie.Pattern);
        }
    }
}
