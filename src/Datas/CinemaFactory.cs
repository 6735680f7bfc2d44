/*
 * Reads films from the "Cinemas" collection: all of them, one by Id, one by link, or every film
 * whose link is in a list.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;
using MongoDB.Driver;

namespace Common.Datas
{
    public class CinemaFactory : MongoFactory<Cinema>
    {
        public CinemaFactory(IMongoDatabase database) : base(database, "Cinemas") { }

        public List<Cinema> GetAll()
        {
            return Collection.Find(FilterDefinition<Cinema>.Empty).ToList();
        }

        public Cinema GetCinemaById(string id)
        {
            // FirstOrDefault returns null when nothing matches.
            return Collection.Find(a => a.Id == id).FirstOrDefault();
        }

        public Cinema GetCinemaByUrl(string url)
        {
            // If several films share a link, only the first found is returned.
            return Collection.Find(a => a.Link == url).FirstOrDefault();
        }

        public List<Cinema> GetCinemaByUrls(List<string> urls)
        {
            // The In filter matches any link in the list, so an empty list matches no film.
            return Collection.Find(Builders<Cinema>.Filter.In(a => a.Link, urls)).ToList();
        }
    }
}
