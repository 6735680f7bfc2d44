/*
 * Saves a batch of News in one AddNews call. The sequence is copied into a list when the persister
 * is built, and IsReady is false when that list is empty.
 */
using Common.Datas;
using Common.SharedObject.ENews;
using System.Collections.Generic;
using System.Linq;

namespace Common.Persisters
{
    public class NewsPersister : Persister
    {
        private readonly List<News> _news;

        public NewsPersister(IEnumerable<News> news)
        {
            _news = news.ToList( );
        }

        public override bool IsReady()
        {
            return _news.Any( );
        }

        public override void Persist()
        {
            MongoContext.Instance.NewsCollectionFactory.AddNews( _news);
        }
    }
}
