/*
 * Saves one Cinema through the shared MongoContext. IsReady is true for a non-null cinema, and
 * Persist adds it when its Id is null or empty and updates it otherwise.
 */
using Common.Datas;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;

namespace Common.Persisters
{
    public class CinemaPersister : Persister
    {
        private readonly Cinema _cinema;
        public CinemaPersister(Cinema cinema)
        {
            _cinema = cinema;
        }

        public override bool IsReady()
        {
            return _cinema != null;
        }

        public override void Persist()
        {
            PersistAllCinema();
        }

        private void PersistAllCinema()
        {
            // Reads _cinema.Id, so IsReady must be true first or this throws.
            if (Utility.IsNullOrEmpty(_cinema.Id))
            {
                MongoContext.Instance.CinemaFactory.Add(_cinema);
                return;
            }

            MongoContext.Instance.CinemaFactory.Update(_cinema);
        }
    }
}
