/*
 * Adds or removes a MovieLiked in the user's movie list and saves the user after each change.
 */
using System;
using System.Linq;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class RepositoryUserMoviesPusher : RepositoryPusher
    {
        private readonly MovieLiked _movieLiked;

        public RepositoryUserMoviesPusher(UserConversations user, MovieLiked movieLiked) : base(user, movieLiked)
        {
            _movieLiked = movieLiked;
        }

        #region Overrides of RepositoryPusher

        public override void Push()
        {
            // An entry counts as present only when both the link and the Pattern match, so one
            // movie can appear once per pattern. A duplicate returns without saving.
            if (User.Movies.Elements.Any(a => a.GetLink() == _movieLiked.GetLink() && a.Pattern == _movieLiked.Pattern))
                return;

            User.Movies.Elements.Add(_movieLiked);
            Commit();
        }

        public override void Update()
        {
            throw new NotImplementedException();
        }

        public override bool AreadyExist()
        {
            return User.Movies.Elements.Any(a => a.GetLink() == _movieLiked.GetLink() && a.Pattern == _movieLiked.Pattern);
        }

        public override void Remove()
        {
            // Removal is handed to the list's RemoveElement, and the user is saved in either case.
            User.Movies.RemoveElement(_movieLiked);
            Commit();
        }

        #endregion
    }
}
