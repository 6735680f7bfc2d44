/*
 * Records, in a user's record, which movies went to which contacts, in two lists: shared and
 * notified. Each entry pairs a contact's UserId with a movie link and a propagation state. The Add
 * methods do not check for an existing pair, so callers test with the matching Aready method
 * first; otherwise the same pair is stored twice.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;

namespace Common.SharedObject.Conversations.Contacts
{
    /// <summary>
    /// The movies a user shared with contacts, and those contacts were notified of.
    /// </summary>
    [DataContract]
    public class UserContactsSystem
    {
        /// <summary>
        /// Both lists start empty, so the checks and adds work on a new object.
        /// </summary>
        public UserContactsSystem()
        {
            SharedMovies = new List<UserMoviePropaged>();
            NotifiedMovies = new List<UserMoviePropaged>();
        }

        [DataMember]
        public List<UserMoviePropaged> SharedMovies { get; set; }

        [DataMember]
        public List<UserMoviePropaged> NotifiedMovies { get; set; }

        public bool AreadySharedMovie(string userId, string movieUrl)
        {
            // Matches on both UserId and movie link by exact string comparison; State is ignored.
            return SharedMovies.Any(a => a.UserId == userId && a.MovieUrl == movieUrl);
        }

        public void AddSharedMovies(string userId, string movieUrl, UserPropagatedItemState state)
        {
            // The state is stored as given.
            SharedMovies.Add(new UserMoviePropaged { UserId = userId, MovieUrl = movieUrl, State = state });
        }

        public bool AreadyNotifiedMovie(string userId, string movieUrl)
        {
            // Same test as for shared movies, on the notified list.
            return NotifiedMovies.Any(a => a.UserId == userId && a.MovieUrl == movieUrl);
        }

        public void AddNotifiedMovie(string userId, string movieUrl, UserPropagatedItemState state)
        {
            NotifiedMovies.Add(new UserMoviePropaged { UserId = userId, MovieUrl = movieUrl, State = state });
        }
    }
}
