/*
 * Saves one Series through MongoContext: a null or empty Id means it is added, and any other Id
 * means it is updated. IsReady only checks that a series was given, and Persist needs it to be
 * true.
 */
using Common.Datas;
using Common.SharedObject.ESeries;
using Evrifen.Service.Utilities;

namespace Common.Persisters
{
    public class SeriesPersister : Persister
    {
        private readonly Series _series;
        public SeriesPersister(Series series)
        {
            _series = series;
        }

        public override bool IsReady()
        {
            return _series != null;
        }

        public override void Persist()
        {
            if (Utility.IsNullOrEmpty(_series.Id))
            {
                MongoContext.Instance.SeriesFactory.Add(_series);
                return;
            } 

            MongoContext.Instance.SeriesFactory.Update(_series);
        }

    }
}
