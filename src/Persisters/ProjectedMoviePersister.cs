/*
 * Saves a batch of ProjectedMovie entries under one MovieProjectedType in a single AddMovies call.
 * The movies are copied into a list at construction, and IsReady is false when that list is empty.
 */
using Common.Datas;
using Common.SharedObject;
using System.Collections.Generic;
using System.Linq;

namespace Common.Persisters
{
    public class ProjectedMoviePersister : Persister
    {
        private readonly List<ProjectedMovie> _movies;
        private readonly MovieProjectedType _type;

        public ProjectedMoviePersister(MovieProjectedType type, IEnumerable<ProjectedMovie> movies)
        {
            _type = type;
            _movies = movies.ToList();
        }

        public override bool IsReady()
        {
            return _movies.Any();
        }

        public override void Persist()
        {
            MongoContext.Instance.ProjectedMovies.AddMovies(_type, _movies);
        }
    }
}
