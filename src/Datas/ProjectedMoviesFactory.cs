using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.Datas
{
    /// <summary>
    /// The links of the films projected, stored by showing type.
    /// </summary>
    public class ProjectedMoviesFactory : MongoFactory<ProjectedMovie>
    {
        public ProjectedMoviesFactory(IMongoDatabase database) : base(database, "ProjectedMovies") { }

        /// <summary>
        /// The films replace those stored earlier under the same type.
        /// </summary>
        public void AddMovies(MovieProjectedType type, List<ProjectedMovie> movies)
        {
            movies.ForEach(a => a.Type = type);
            Collection.DeleteMany(a => a.Type == type);
            Collection.InsertMany(movies);
        }

        /// <summary>
        /// The links stored under the type; -1 for start or count sets no bound.
        /// </summary>
        public List<string> GetLinkMovies(MovieProjectedType type, int start, int count)
        {
            var find = Collection.Find(a => a.Type == type);
            if (start != -1)
                find = find.Skip(start);
            if (count != -1)
                find = find.Limit(count);
            return find.ToList().Select(a => a.Link).ToList();
        }
    }
}
