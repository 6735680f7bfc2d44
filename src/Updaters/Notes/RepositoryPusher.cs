/*
 * Abstract base for changes to a user's stored conversation data. It holds the user and either an
 * object or a string payload, and Commit saves the whole user document to the Mongo user store.
 */
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public abstract class RepositoryPusher
    {
        public abstract bool AreadyExist();
        public abstract void Push();
        public abstract void Update();
        public abstract void Remove();

        protected IAddableToUserElements ElementToAdd { get; set; }

        /// <summary>
        /// Only the string constructor sets this, and the object constructor leaves it null, and
        /// the reverse holds for ElementToAdd.
        /// </summary>
        protected string SimpleElementToAdd { get; set; }

        protected UserConversations User { get; set; }

        protected RepositoryPusher(UserConversations user)
        {
            User = user;
        }

        protected RepositoryPusher(UserConversations user, IAddableToUserElements result) : this(user)
        {
            ElementToAdd = result;
        }

        protected RepositoryPusher(UserConversations user, string element) : this(user)
        {
            SimpleElementToAdd = element;
        }

        protected virtual void Commit()
        {
            MongoContext.Instance.UserConversationFactory.UpdateUser(User);
        }
    }
}
