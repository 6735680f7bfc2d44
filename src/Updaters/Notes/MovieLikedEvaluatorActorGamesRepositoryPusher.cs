/*
 * Records a user's verdict on one actor's role in a movie from the user's list. The role is
 * matched by the actor's link and is taken from the user's own copy if it is there, or else from
 * the catalogue movie. It then receives the user's degree, pattern and comment and is saved
 * through the user document.
 */
using System;
using System.Linq;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class MovieLikedEvaluatorActorGamesRepositoryPusher : MovieLikedEvaluatorRepositoryPusher
    {
        private readonly RoleLiked _roleLiked;

        public MovieLikedEvaluatorActorGamesRepositoryPusher(UserConversations user, IAddableToUserElements element, string movieUrl) :
            base(user, element, movieUrl)
        {
            // The element passed in must be a RoleLiked, and any other type fails here at
            // construction.
            _roleLiked = ElementToAdd as RoleLiked;
            if (_roleLiked == null)
                throw new Exception("impossible to cast ElementToAdd to RoleLiked");
        }

        public override bool AreadyExist()
        {
            // The match is by link string, so two role objects for the same person count as one.
            return Movie.Roles != null && Movie.Roles.Any(a => a.Actor.GetLink() == _roleLiked.Person.GetLink());
        }

        public override void Push()
        {
            if (Movie.Roles == null)
                Movie.Roles = new System.Collections.Generic.List<RoleLiked>();

            // SingleOrDefault throws if the user's list already holds two roles for this actor.
            var temporaryRole = Movie.Roles.SingleOrDefault(a => a.Actor.GetLink() == _roleLiked.Person.GetLink());
            if (temporaryRole == null)
            {
                // The catalogue movie is looked up by this movie's link. Both misses below throw,
                // so Push never adds a role that has no match.
                var catalogueMovie = MongoContext.Instance.CinemaFactory.GetCinemaByUrl(Movie.GetLink());
                if (catalogueMovie == null)
                    throw new Exception(String.Format("this movie '{0}' doesn't exist in data base. internal problem", Movie.GetLink()));
                temporaryRole = catalogueMovie.GetRoles().SingleOrDefault(a => a.Person.GetLink() == _roleLiked.Person.GetLink());
                if (temporaryRole == null)
                    throw new Exception(String.Format("this role '{0}' doesn't exist in data base. internal problem", _roleLiked.Person.GetLink()));
            }

            temporaryRole.Degree = _roleLiked.Degree;
            temporaryRole.Pattern = _roleLiked.Pattern;
            temporaryRole.Comment = _roleLiked.Comment;
            // Only a role copied from the catalogue is appended, because a role that already
            // exists was edited in place.
            if (Movie.Roles.All(a => a.Actor.GetLink() != _roleLiked.Person.GetLink()))
                Movie.Roles.Add(temporaryRole);

            // This Commit is RepositoryPusher's, so it saves the user, not the catalogue movie.
            Commit();
        }

        public override void Update()
        {
            throw new NotImplementedException();
        }

        public override void Remove()
        {
            throw new NotImplementedException();
        }
    }
}
