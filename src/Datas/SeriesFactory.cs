/*
 * Gives the "Series" collection with only the base Add and Update.
 */
using Common.SharedObject.ESeries;
using MongoDB.Driver;

namespace Common.Datas
{
    public class SeriesFactory : MongoFactory<Series>
    {
        public SeriesFactory(IMongoDatabase database) : base(database, "Series") { }
    }
}
