using Common.SharedObject;
using MongoDB.Driver;

namespace Common.Datas
{
    /// <summary>
    /// Base of the classes over one collection of stored objects.
    /// </summary>
    public abstract class MongoFactory<T> where T : Data
    {
        protected readonly IMongoCollection<T> Collection;

        protected MongoFactory(IMongoDatabase database, string collectionName)
        {
            Collection = database.GetCollection<T>(collectionName);
        }

        /// <summary>
        /// Inserts the object; an empty Id is filled on insert.
        /// </summary>
        public void Add(T item)
        {
            Collection.InsertOne(item);
        }

        /// <summary>
        /// Replaces the stored object that has the same Id.
        /// </summary>
        public void Update(T item)
        {
            Collection.ReplaceOne(a => a.Id == item.Id, item);
        }
    }
}
