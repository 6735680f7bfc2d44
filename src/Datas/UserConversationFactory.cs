/*
 * Reads and writes chat users' records in the "UserConversations" collection, found by the chat
 * UserId rather than the stored Id.
 */
using Common.SharedObject.Conversations;
using MongoDB.Bson;
using MongoDB.Driver;

namespace Common.Datas
{
    public class UserConversationFactory : MongoFactory<UserConversations>
    {
        public UserConversationFactory(IMongoDatabase database) : base(database, "UserConversations") { }

        public UserConversations GetUserByUserId(string userId)
        {
            // Null when no record has that UserId.
            return Collection.Find(a => a.UserId == userId).FirstOrDefault();
        }

        /// <summary>
        /// Replaces the stored record, or stores it when it is new.
        /// </summary>
        public void UpdateUser(UserConversations user)
        {
            // The Id is set before the replace, so the filter matches a real value and a new
            // record is inserted with that Id.
            if (string.IsNullOrEmpty(user.Id))
                user.Id = ObjectId.GenerateNewId().ToString();
            Collection.ReplaceOne(a => a.Id == user.Id, user, new ReplaceOptions { IsUpsert = true });
        }
    }
}
