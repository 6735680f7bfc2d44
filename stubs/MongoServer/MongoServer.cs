// Stand-in for a MongoDB server (none can be had here): in memory, on 127.0.0.1 at a given port. It
// serves for real only what the library's data layer sends: hello/isMaster, ping, find (top-level
// equality and $in, skip, limit), insert, update (whole-document replacement, upsert) and delete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;

namespace MongoServer
{
    public class MongoStandIn
    {
        private const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;
        private readonly TcpListener _listener;
        private readonly Dictionary<string, List<BsonDocument>> _collections = new Dictionary<string, List<BsonDocument>>();
        private int _requestId;

        public MongoStandIn(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 27017;
            new MongoStandIn(port).Start();
            Console.WriteLine("MongoDB stand-in listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = _listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new BinaryReader(stream);
                try
                {
                    while (true)
                    {
                        var length = reader.ReadInt32();
                        var requestId = reader.ReadInt32();
                        reader.ReadInt32();
                        var opCode = reader.ReadInt32();
                        var body = reader.ReadBytes(length - 16);
                        if (opCode == OpQuery)
                            Send(stream, requestId, OpReply, ReplyBody(Run(ReadQuery(body))));
                        else if (opCode == OpMsg && (BitConverter.ToInt32(body, 0) & 2) == 0)
                            Send(stream, requestId, OpMsg, MsgBody(Run(ReadMsg(body))));
                    }
                }
                catch (EndOfStreamException)
                {
                }
                catch (IOException)
                {
                }
            }
        }

        private static BsonDocument ReadQuery(byte[] body)
        {
            var position = 4;
            while (body[position] != 0)
                position++;
            return ReadDocument(body, position + 9, out _);
        }

        /// <summary>
        /// The command of section kind 0, with each kind-1 section added to it as an array.
        /// </summary>
        private static BsonDocument ReadMsg(byte[] body)
        {
            var flags = BitConverter.ToInt32(body, 0);
            var end = body.Length - ((flags & 1) != 0 ? 4 : 0);
            var position = 4;
            BsonDocument command = null;
            var sequences = new List<BsonElement>();
            while (position < end)
            {
                var kind = body[position++];
                if (kind == 0)
                {
                    command = ReadDocument(body, position, out var size);
                    position += size;
                    continue;
                }
                var sectionEnd = position + BitConverter.ToInt32(body, position);
                var nameStart = position + 4;
                position = Array.IndexOf(body, (byte)0, nameStart);
                var name = System.Text.Encoding.UTF8.GetString(body, nameStart, position - nameStart);
                var documents = new BsonArray();
                for (position++; position < sectionEnd; position += BitConverter.ToInt32(body, position))
                    documents.Add(ReadDocument(body, position, out _));
                sequences.Add(new BsonElement(name, documents));
            }
            sequences.ForEach(a => command[a.Name] = a.Value);
            return command;
        }

        private static BsonDocument ReadDocument(byte[] body, int position, out int size)
        {
            size = BitConverter.ToInt32(body, position);
            return BsonSerializer.Deserialize<BsonDocument>(new ReadOnlyMemory<byte>(body, position, size).ToArray());
        }

        private static byte[] ReplyBody(BsonDocument reply)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(0);
            writer.Write(0L);
            writer.Write(0);
            writer.Write(1);
            writer.Write(reply.ToBson());
            return stream.ToArray();
        }

        private static byte[] MsgBody(BsonDocument reply)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(0);
            writer.Write((byte)0);
            writer.Write(reply.ToBson());
            return stream.ToArray();
        }

        private void Send(Stream stream, int responseTo, int opCode, byte[] body)
        {
            var writer = new BinaryWriter(stream);
            writer.Write(body.Length + 16);
            writer.Write(Interlocked.Increment(ref _requestId));
            writer.Write(responseTo);
            writer.Write(opCode);
            writer.Write(body);
            writer.Flush();
        }

        private BsonDocument Run(BsonDocument command)
        {
            var name = command.GetElement(0).Name;
            var database = command.GetValue("$db", "admin").AsString;
            lock (_collections)
            {
                switch (name.ToLowerInvariant())
                {
                    case "hello":
                    case "ismaster":
                        return new BsonDocument
                        {
                            { "ismaster", true }, { "isWritablePrimary", true }, { "helloOk", true },
                            { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "maxMessageSizeBytes", 48000000 },
                            { "maxWriteBatchSize", 100000 }, { "localTime", DateTime.UtcNow },
                            { "minWireVersion", 0 }, { "maxWireVersion", 21 }, { "ok", 1 }
                        };
                    case "ping":
                        return new BsonDocument("ok", 1);
                    case "find":
                        return Find(database, command);
                    case "insert":
                        var documents = command["documents"].AsBsonArray.Select(a => a.AsBsonDocument).ToList();
                        // Documents go in with no check on a duplicate _id, so a repeated one is
                        // stored twice, whereas MongoDB rejects it with a duplicate key error.
                        documents.Where(a => !a.Contains("_id")).ToList().ForEach(a => a.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId())));
                        Collection(database, command).AddRange(documents);
                        return new BsonDocument { { "n", documents.Count }, { "ok", 1 } };
                    case "update":
                        return Update(database, command);
                    case "delete":
                        var deleted = 0;
                        foreach (BsonDocument delete in command["deletes"].AsBsonArray)
                        {
                            var collection = Collection(database, command);
                            var matched = collection.Where(a => Matches(a, delete["q"].AsBsonDocument)).ToList();
                            if (delete.GetValue("limit", 0).ToInt32() == 1)
                                matched = matched.Take(1).ToList();
                            matched.ForEach(a => collection.Remove(a));
                            deleted += matched.Count;
                        }
                        return new BsonDocument { { "n", deleted }, { "ok", 1 } };
                    default:
                        return new BsonDocument { { "ok", 0 }, { "errmsg", "no such command: '" + name + "'" }, { "code", 59 }, { "codeName", "CommandNotFound" } };
                }
            }
        }

        private List<BsonDocument> Collection(string database, BsonDocument command)
        {
            var key = database + "." + command[0].AsString;
            if (!_collections.TryGetValue(key, out var collection))
                _collections[key] = collection = new List<BsonDocument>();
            return collection;
        }

        private BsonDocument Find(string database, BsonDocument command)
        {
            var found = Collection(database, command).Where(a => Matches(a, command.GetValue("filter", new BsonDocument()).AsBsonDocument))
                .Skip(command.GetValue("skip", 0).ToInt32());
            var limit = Math.Abs(command.GetValue("limit", 0).ToInt32());
            if (limit > 0)
                found = found.Take(limit);
            // Sort, projection and batchSize are ignored, and every match comes back in firstBatch
            // with cursor id 0, unlike MongoDB, which sorts, projects and may leave the rest for
            // getMore.
            return new BsonDocument
            {
                { "cursor", new BsonDocument { { "firstBatch", new BsonArray(found.Select(a => a.DeepClone())) }, { "id", 0L }, { "ns", database + "." + command[0].AsString } } },
                { "ok", 1 }
            };
        }

        private BsonDocument Update(string database, BsonDocument command)
        {
            var collection = Collection(database, command);
            int matched = 0, index = 0;
            var upserted = new BsonArray();
            foreach (BsonDocument update in command["updates"].AsBsonArray)
            {
                var filter = update["q"].AsBsonDocument;
                var replacement = update["u"].AsBsonDocument;
                var position = collection.FindIndex(a => Matches(a, filter));
                if (position >= 0)
                {
                    // Only the first match is replaced, by u as it stands, so operators such as
                    // $set are stored literally and multi is ignored, while MongoDB applies
                    // operators and, with multi, changes every match.
                    replacement.Set("_id", collection[position]["_id"]);
                    collection[position] = replacement;
                    matched++;
                }
                else if (update.GetValue("upsert", false).ToBoolean())
                {
                    if (!replacement.Contains("_id"))
                        replacement.InsertAt(0, new BsonElement("_id", filter.GetValue("_id", ObjectId.GenerateNewId())));
                    collection.Add(replacement);
                    upserted.Add(new BsonDocument { { "index", index }, { "_id", replacement["_id"] } });
                }
                index++;
            }
            // nModified counts every matched document here, where MongoDB counts only the
            // documents it actually changed.
            return new BsonDocument { { "n", matched + upserted.Count }, { "nModified", matched }, { "upserted", upserted }, { "ok", 1 } };
        }

        /// <summary>
        /// Every top-level field of the filter is equal, or among the values of its $in.
        /// </summary>
        private static bool Matches(BsonDocument document, BsonDocument filter)
        {
            return filter.All(a =>
            {
                var value = document.GetValue(a.Name, BsonNull.Value);
                if (a.Value is BsonDocument condition && condition.Contains("$in"))
                    return condition["$in"].AsBsonArray.Contains(value);
                // Any other operator document is compared as a literal value, and an array field
                // equals only the same whole array, whereas MongoDB applies the operator and
                // matches a value found inside an array.
                return value.Equals(a.Value);
            });
        }
    }
}
