using System;
using System.Collections;
using System.Collections.Generic;
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Repository
{
    /// <summary>
    /// Every catalogue film in memory, loaded from the store on first use.
    /// </summary>
    public class CinemaEntitiesCache : IEnumerable<Cinema>
    {
        private static readonly Lazy<CinemaEntitiesCache> _instance = new Lazy<CinemaEntitiesCache>(() => new CinemaEntitiesCache());
        private readonly List<Cinema> _cinemas;

        public static CinemaEntitiesCache Instance
        {
            get { return _instance.Value; }
        }

        private CinemaEntitiesCache()
        {
            _cinemas = MongoContext.Instance.CinemaFactory.GetAll();
        }

        public int Count
        {
            get { return _cinemas.Count; }
        }

        /// <summary>
        /// Replaces the film that has the same Id, or adds it when it is absent.
        /// </summary>
        public void UpdateItem(Cinema cinema)
        {
            lock (_cinemas)
            {
                _cinemas.RemoveAll(a => a.Id == cinema.Id);
                _cinemas.Add(cinema);
            }
        }

        public IEnumerator<Cinema> GetEnumerator()
        {
            return _cinemas.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
