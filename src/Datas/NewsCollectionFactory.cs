/*
 * Stores news items in the "News" collection; AddNews inserts a whole list in one InsertMany call.
 */
using System.Collections.Generic;
using Common.SharedObject.ENews;
using MongoDB.Driver;

namespace Common.Datas
{
    public class NewsCollectionFactory : MongoFactory<News>
    {
        public NewsCollectionFactory(IMongoDatabase database) : base(database, "News") { }

        public void AddNews(List<News> news)
        {
            Collection.InsertMany(news);
        }
    }
}
