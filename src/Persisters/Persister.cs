namespace Common.Persisters
{
    /// <summary>
    /// Persister to mongo
    /// </summary>
    public abstract class Persister
    {
        /// <summary>
        /// Callers should check IsReady before Persist; Persist does not guard against missing data
        /// itself.
        /// </summary>
        public abstract bool IsReady();

        public abstract void Persist();
    }
}
