// Stand-in for a MongoDB server: no MongoDB server can be had on these machines. It speaks the
// MongoDB wire protocol (OP_MSG, and OP_QUERY/OP_REPLY for the legacy handshake) for what
// MongoDB.Driver 2.30 sends from Evnerix.Middlelayer.Log: hello/isMaster, buildInfo, ping,
// insert, find (filter with $and/$or/$eq/$ne/$gt/$gte/$lt/$lte/$in and plain equality; sort, skip,
// limit, batchSize), getMore, killCursors, endSessions. Storage is in memory, per "db.collection".
// Start: `dotnet run --project stubs/MongoDb -- <port>` or `new MongoStubServer(port).Start()`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;

namespace MongoStub
{
    public class MongoStubServer : IDisposable
    {
        private const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;
        private readonly TcpListener _listener;
        private readonly Dictionary<string, List<BsonDocument>> _collections = new Dictionary<string, List<BsonDocument>>();
        private readonly Dictionary<long, (string Ns, Queue<BsonDocument> Docs)> _cursors = new Dictionary<long, (string, Queue<BsonDocument>)>();
        private long _nextCursor = 1;
        private int _nextRequest = 1, _nextConnection = 1;

        public MongoStubServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 27017;
            using (var server = new MongoStubServer(port))
            {
                server.Start();
                Console.WriteLine($"MongoDB stand-in listening on 127.0.0.1:{port}");
                Thread.Sleep(Timeout.Infinite);
            }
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
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => _listener.Stop();

        private void Serve(TcpClient client)
        {
            var connectionId = Interlocked.Increment(ref _nextConnection);
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        var header = ReadExactly(stream, 16);
                        if (header == null) return;
                        var length = BitConverter.ToInt32(header, 0);
                        var requestId = BitConverter.ToInt32(header, 4);
                        var opCode = BitConverter.ToInt32(header, 12);
                        var body = ReadExactly(stream, length - 16);
                        if (body == null) return;
                        if (opCode == OpQuery)
                        {
                            // flags, fullCollectionName, skip, return, query document
                            var pos = 4;
                            while (body[pos] != 0) pos++;
                            var ns = Encoding.UTF8.GetString(body, 4, pos - 4);
                            pos += 9;
                            var query = ReadDocument(body, ref pos);
                            if (query.Contains("$query")) query = query["$query"].AsBsonDocument;
                            var reply = Run(query, ns.Split('.')[0], connectionId);
                            var doc = reply.ToBson();
                            var msg = new MemoryStream();
                            var w = new BinaryWriter(msg);
                            WriteHeader(w, 16 + 20 + doc.Length, requestId, OpReply);
                            w.Write(0); w.Write(0L); w.Write(0); w.Write(1); w.Write(doc);
                            stream.Write(msg.ToArray());
                        }
                        else if (opCode == OpMsg)
                        {
                            var flags = BitConverter.ToUInt32(body, 0);
                            var end = body.Length - ((flags & 1) != 0 ? 4 : 0);
                            var pos = 4;
                            BsonDocument command = null;
                            while (pos < end)
                            {
                                var kind = body[pos++];
                                if (kind == 0)
                                {
                                    command = ReadDocument(body, ref pos);
                                    continue;
                                }
                                var sectionEnd = pos + BitConverter.ToInt32(body, pos);
                                pos += 4;
                                var start = pos;
                                while (body[pos] != 0) pos++;
                                var identifier = Encoding.UTF8.GetString(body, start, pos - start);
                                pos++;
                                var docs = new BsonArray();
                                while (pos < sectionEnd) docs.Add(ReadDocument(body, ref pos));
                                (command ??= new BsonDocument())[identifier] = docs;
                            }
                            var reply = Run(command, command.GetValue("$db", "admin").AsString, connectionId);
                            if ((flags & 2) != 0) continue; // moreToCome: no reply expected
                            var doc = reply.ToBson();
                            var msg = new MemoryStream();
                            var w = new BinaryWriter(msg);
                            WriteHeader(w, 16 + 5 + doc.Length, requestId, OpMsg);
                            w.Write(0u); w.Write((byte)0); w.Write(doc);
                            stream.Write(msg.ToArray());
                        }
                        else return;
                    }
                }
                catch (IOException) { }
            }
        }

        private void WriteHeader(BinaryWriter w, int length, int responseTo, int opCode)
        {
            w.Write(length); w.Write(Interlocked.Increment(ref _nextRequest)); w.Write(responseTo); w.Write(opCode);
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        private static BsonDocument ReadDocument(byte[] buffer, ref int pos)
        {
            var size = BitConverter.ToInt32(buffer, pos);
            var doc = BsonSerializer.Deserialize<BsonDocument>(new ArraySegment<byte>(buffer, pos, size).ToArray());
            pos += size;
            return doc;
        }

        private BsonDocument Run(BsonDocument command, string db, int connectionId)
        {
            var name = command.Names.First();
            lock (_collections)
            {
                switch (name.ToLowerInvariant())
                {
                    case "hello":
                    case "ismaster":
                        return new BsonDocument
                        {
                            { "helloOk", true }, { "ismaster", true }, { "isWritablePrimary", true },
                            { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "maxMessageSizeBytes", 48000000 },
                            { "maxWriteBatchSize", 100000 }, { "localTime", DateTime.UtcNow },
                            { "logicalSessionTimeoutMinutes", 30 }, { "connectionId", connectionId },
                            { "minWireVersion", 0 }, { "maxWireVersion", 17 }, { "readOnly", false }, { "ok", 1.0 }
                        };
                    case "buildinfo":
                        // The build info is a fixed answer. A MongoDB server reports its own
                        // version here.
                        return new BsonDocument { { "version", "6.0.0" }, { "versionArray", new BsonArray { 6, 0, 0, 0 } }, { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "ok", 1.0 } };
                    case "ping":
                    case "endsessions":
                        // endSessions is acknowledged without ending anything, because the stub
                        // keeps no sessions.
                        return new BsonDocument("ok", 1.0);
                    case "insert":
                        return Insert(db + "." + command[0].AsString, command["documents"].AsBsonArray);
                    case "find":
                        return Find(db + "." + command[0].AsString, command);
                    case "getmore":
                        return GetMore(command[0].ToInt64(), command.GetValue("batchSize", 0).ToInt32());
                    case "killcursors":
                        var killed = new BsonArray();
                        foreach (var id in command["cursors"].AsBsonArray)
                            if (_cursors.Remove(id.ToInt64())) killed.Add(id);
                        // Cursor ids that are not open are dropped silently. MongoDB lists them
                        // under cursorsNotFound, but here that array and cursorsAlive are always
                        // empty.
                        return new BsonDocument { { "cursorsKilled", killed }, { "cursorsNotFound", new BsonArray() }, { "cursorsAlive", new BsonArray() }, { "cursorsUnknown", new BsonArray() }, { "ok", 1.0 } };
                    default:
                        return new BsonDocument { { "ok", 0.0 }, { "errmsg", $"no such command: '{name}'" }, { "code", 59 }, { "codeName", "CommandNotFound" } };
                }
            }
        }

        private BsonDocument Insert(string ns, BsonArray documents)
        {
            if (!_collections.TryGetValue(ns, out var list)) _collections[ns] = list = new List<BsonDocument>();
            foreach (BsonDocument doc in documents)
            {
                // Nothing checks whether the _id already exists, so a second document with the
                // same _id is stored beside the first. MongoDB rejects it with a duplicate key
                // error (code 11000) in writeErrors.
                if (!doc.Contains("_id")) doc.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
                list.Add(doc);
            }
            return new BsonDocument { { "n", documents.Count }, { "ok", 1.0 } };
        }

        private BsonDocument Find(string ns, BsonDocument command)
        {
            // Any projection in the command is ignored, and the stored documents come back whole.
            // The copy of the list only protects the query from later inserts. The documents
            // themselves are not copied.
            IEnumerable<BsonDocument> docs = _collections.TryGetValue(ns, out var list) ? list.ToList() : new List<BsonDocument>();
            var filter = command.GetValue("filter", new BsonDocument()).AsBsonDocument;
            docs = docs.Where(d => Matches(d, filter));
            if (command.Contains("sort"))
            {
                IOrderedEnumerable<BsonDocument> ordered = null;
                foreach (var key in command["sort"].AsBsonDocument)
                {
                    Func<BsonDocument, BsonValue> by = d => d.GetValue(key.Name, BsonNull.Value);
                    var desc = key.Value.ToInt32() < 0;
                    ordered = ordered == null
                        ? (desc ? docs.OrderByDescending(by) : docs.OrderBy(by))
                        : (desc ? ordered.ThenByDescending(by) : ordered.ThenBy(by));
                }
                if (ordered != null) docs = ordered;
            }
            if (command.Contains("skip")) docs = docs.Skip(command["skip"].ToInt32());
            var limit = command.GetValue("limit", 0).ToInt32();
            if (limit != 0) docs = docs.Take(Math.Abs(limit));
            var rest = new Queue<BsonDocument>(docs);
            // An absent or zero batchSize puts every match in the first batch and opens no cursor.
            // MongoDB returns at most 101 documents first when batchSize is absent, and an empty
            // first batch when it is 0.
            return Batch(ns, rest, command.GetValue("batchSize", 0).ToInt32(), "firstBatch", 0);
        }

        private BsonDocument GetMore(long cursorId, int batchSize)
        {
            // Cursors here stay open until they are drained or killed. MongoDB times out idle
            // cursors, after 10 minutes by default.
            if (!_cursors.TryGetValue(cursorId, out var cursor))
                return new BsonDocument { { "ok", 0.0 }, { "errmsg", $"cursor id {cursorId} not found" }, { "code", 43 }, { "codeName", "CursorNotFound" } };
            return Batch(cursor.Ns, cursor.Docs, batchSize, "nextBatch", cursorId);
        }

        private BsonDocument Batch(string ns, Queue<BsonDocument> rest, int batchSize, string field, long cursorId)
        {
            var batch = new BsonArray();
            while (rest.Count > 0 && (batchSize <= 0 || batch.Count < batchSize)) batch.Add(rest.Dequeue());
            if (rest.Count == 0)
            {
                if (cursorId != 0) _cursors.Remove(cursorId);
                cursorId = 0;
            }
            else if (cursorId == 0)
            {
                cursorId = _nextCursor++;
                _cursors[cursorId] = (ns, rest);
            }
            return new BsonDocument { { "cursor", new BsonDocument { { field, batch }, { "id", cursorId }, { "ns", ns } } }, { "ok", 1.0 } };
        }

        private static bool Matches(BsonDocument doc, BsonDocument filter)
        {
            // Field names are looked up only at the top level, and values are compared whole. A
            // dotted path such as "a.b" finds nothing, so it is treated as null. An array field
            // never matches one of its elements, as it would in MongoDB.
            foreach (var element in filter)
            {
                switch (element.Name)
                {
                    case "$and":
                        if (!element.Value.AsBsonArray.All(f => Matches(doc, f.AsBsonDocument))) return false;
                        continue;
                    case "$or":
                        if (!element.Value.AsBsonArray.Any(f => Matches(doc, f.AsBsonDocument))) return false;
                        continue;
                }
                var value = doc.GetValue(element.Name, BsonNull.Value);
                if (element.Value is BsonDocument ops && ops.ElementCount > 0 && ops.GetElement(0).Name.StartsWith("$"))
                {
                    if (!ops.All(op => Compare(value, op.Name, op.Value))) return false;
                }
                else if (!Compare(value, "$eq", element.Value)) return false;
            }
            return true;
        }

        private static bool Compare(BsonValue value, string op, BsonValue operand)
        {
            switch (op)
            {
                case "$eq": return value.Equals(operand) || (value.IsNumeric && operand.IsNumeric && value.CompareTo(operand) == 0);
                case "$ne": return !Compare(value, "$eq", operand);
                case "$gt": return SameKind(value, operand) && value.CompareTo(operand) > 0;
                case "$gte": return SameKind(value, operand) && value.CompareTo(operand) >= 0;
                case "$lt": return SameKind(value, operand) && value.CompareTo(operand) < 0;
                case "$lte": return SameKind(value, operand) && value.CompareTo(operand) <= 0;
                case "$in": return operand.AsBsonArray.Any(o => Compare(value, "$eq", o));
                // Operators such as $exists, $nin and $regex, which MongoDB evaluates, throw here
                // instead of producing a matching result or an error reply.
                default: throw new NotSupportedException("operator " + op);
            }
        }

        // Range operators only compare values of the same kind (numbers with numbers, dates with dates...).
        private static bool SameKind(BsonValue a, BsonValue b) => a.IsNumeric && b.IsNumeric || a.BsonType == b.BsonType;
    }
}
