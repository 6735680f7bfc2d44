/*
 * Creates the MongoDB connection once per process, with one factory per collection over a shared
 * database handle. The constructor registers the BSON serialization rules first, so they are in
 * place before any factory reads or writes. It then reads the connection string and the database
 * name from the app settings.
 */
using System;
using System.Configuration;
using Common.SharedObject;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.IdGenerators;
using MongoDB.Bson.Serialization.Serializers;
using MongoDB.Driver;

namespace Common.Datas
{
    /// <summary>
    /// The database named by the mongo-database setting, at the mongo-connection-string setting,
    /// with one factory per collection.
    /// </summary>
    public class MongoContext
    {
        /// <summary>
        /// Lazy runs the private constructor once, on first access to Instance.
        /// </summary>
        private static readonly Lazy<MongoContext> _instance = new Lazy<MongoContext>(() => new MongoContext());

        public static MongoContext Instance
        {
            get { return _instance.Value; }
        }

        private MongoContext()
        {
            // Guids are stored in the standard representation. TryRegisterSerializer leaves an
            // already registered Guid serializer in place.
            BsonSerializer.TryRegisterSerializer(new GuidSerializer(GuidRepresentation.Standard));
            // Registering a class map twice throws, so each map is checked first.
            if (!BsonClassMap.IsClassMapRegistered(typeof(Data)))
                BsonClassMap.RegisterClassMap<Data>(cm =>
                {
                    cm.AutoMap();
                    // Id becomes the document _id, and StringObjectIdGenerator fills an empty one
                    // with a new ObjectId string.
                    cm.MapIdMember(a => a.Id).SetIdGenerator(StringObjectIdGenerator.Instance);
                });
            // RoleEvaluateItem is stored in a List<EvaluateItem> and read back by its discriminator.
            if (!BsonClassMap.IsClassMapRegistered(typeof(RoleEvaluateItem)))
                BsonClassMap.RegisterClassMap<RoleEvaluateItem>();

            // The client and database come from the mongo-connection-string and mongo-database
            // settings.
            var database = new MongoClient(ConfigurationManager.AppSettings["mongo-connection-string"])
                .GetDatabase(ConfigurationManager.AppSettings["mongo-database"]);
            CinemaFactory = new CinemaFactory(database);
            NewsCollectionFactory = new NewsCollectionFactory(database);
            PersonFactory = new PersonFactory(database);
            SeriesFactory = new SeriesFactory(database);
            ProjectedMovies = new ProjectedMoviesFactory(database);
            UserConversationFactory = new UserConversationFactory(database);
        }

        public CinemaFactory CinemaFactory { get; private set; }

        public NewsCollectionFactory NewsCollectionFactory { get; private set; }

        public PersonFactory PersonFactory { get; private set; }

        public SeriesFactory SeriesFactory { get; private set; }

        public ProjectedMoviesFactory ProjectedMovies { get; private set; }

        public UserConversationFactory UserConversationFactory { get; private set; }
    }
}
