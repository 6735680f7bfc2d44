/*
 * Starts one MongoStandIn server for every test class in the store collection, on the port from
 * the mongo-connection-string setting. It hands those classes an IMongoDatabase named by the
 * mongo-database setting, and stops the server when the collection is done.
 */
using System;
using System.Configuration;
using MongoDB.Driver;
using MongoServer;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Starts the MongoDB stand-in at the port of the mongo-connection-string setting.
    /// </summary>
    public class StoreFixture : IDisposable
    {
        private readonly MongoStandIn _server;

        public StoreFixture()
        {
            var url = new MongoUrl(ConfigurationManager.AppSettings["mongo-connection-string"]);
            _server = new MongoStandIn(url.Server.Port);
            _server.Start();
            // The client uses the same URL, so it connects to the server just started.
            Database = new MongoClient(url).GetDatabase(ConfigurationManager.AppSettings["mongo-database"]);
        }

        public IMongoDatabase Database { get; }

        public void Dispose()
        {
            _server.Stop();
        }
    }

    /// <summary>
    /// Classes marked with the store collection share this single fixture, and xUnit runs them one
    /// after another, not in parallel.
    /// </summary>
    [CollectionDefinition("store")]
    public class StoreCollection : ICollectionFixture<StoreFixture>
    {
    }
}
