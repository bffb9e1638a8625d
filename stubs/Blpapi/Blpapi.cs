// Stand-in for the market-data vendor's API library (131 Bloomberg): the members 131 calls. A Session opens a
// TCP connection to the host and port of its options and speaks a plain line protocol, fields separated by
// tabs:
//   requests: HELLO | OPEN <service> | REQ <correlation id> <operation> <name=value>… | SUB <correlation id>
//             <security> <field,field…> | UNSUB <correlation id>
//   answers:  MSG <event type> <correlation id> <message type> <name=value>…
// A reader thread turns each answer into an Event of one Message and hands it to the session's handler.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Bloomberglp.Blpapi
{
    public sealed class Name
    {
        private readonly string name;

        private Name(string name)
        {
            this.name = name;
        }

        public static Name GetName(string name) => new Name(name);

        public override string ToString() => name;

        public override bool Equals(object obj) => obj is Name other && other.name == name;

        public override int GetHashCode() => name.GetHashCode();
    }

    public sealed class CorrelationID
    {
        public CorrelationID(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public override bool Equals(object obj) => obj is CorrelationID other && other.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();
    }

    public sealed class SessionOptions
    {
        public string ServerHost { get; set; } = "localhost";
        public int ServerPort { get; set; } = 8194;
    }

    /// <summary>A message's values by name.</summary>
    public sealed class Element
    {
        private readonly Dictionary<string, string> values;

        internal Element(Dictionary<string, string> values)
        {
            this.values = values;
        }

        public bool HasElement(string name) => values.ContainsKey(name);

        public string GetElementAsString(string name) => values[name];

        public double GetElementAsFloat64(string name) => double.Parse(values[name], CultureInfo.InvariantCulture);

        public long GetElementAsInt64(string name) => (long)double.Parse(values[name], CultureInfo.InvariantCulture);

        /// <summary>A date ("yyyy-MM-dd") or a date and time ("yyyy-MM-ddTHH:mm:ss").</summary>
        public DateTime GetElementAsDatetime(string name) => DateTime.Parse(values[name], CultureInfo.InvariantCulture);
    }

    public sealed class Message
    {
        internal Message(Name messageType, CorrelationID correlationID, Element element)
        {
            MessageType = messageType;
            CorrelationID = correlationID;
            AsElement = element;
        }

        public Name MessageType { get; }
        public CorrelationID CorrelationID { get; }
        public Element AsElement { get; }
    }

    public sealed class Event
    {
        public enum EventType
        {
            SESSION_STATUS,
            SERVICE_STATUS,
            PARTIAL_RESPONSE,
            RESPONSE,
            SUBSCRIPTION_STATUS,
            SUBSCRIPTION_DATA,
        }

        internal Event(EventType type, Message message)
        {
            Type = type;
            Messages = new[] { message };
        }

        public EventType Type { get; }
        public IEnumerable<Message> Messages { get; }
    }

    public sealed class Subscription
    {
        public Subscription(string security, IList<string> fields, CorrelationID correlationID)
        {
            Security = security;
            Fields = fields;
            CorrelationID = correlationID;
        }

        public string Security { get; }
        public IList<string> Fields { get; }
        public CorrelationID CorrelationID { get; }
    }

    public sealed class Request
    {
        internal readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();

        internal Request(string operation)
        {
            Operation = operation;
        }

        internal string Operation { get; }

        /// <summary>Adds a value to an array element (securities, fields).</summary>
        public void Append(string name, string value) => Values.Add(new KeyValuePair<string, string>(name, value));

        public void Set(string name, string value)
        {
            Values.RemoveAll(v => v.Key == name);
            Append(name, value);
        }

        public void Set(string name, int value) => Set(name, value.ToString(CultureInfo.InvariantCulture));
    }

    public sealed class Service
    {
        public Service(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Request CreateRequest(string operation) => new Request(operation);
    }

    public sealed class Session
    {
        public delegate void EventHandler(Event eventObject, Session session);

        private static readonly TimeSpan AnswerTimeout = TimeSpan.FromSeconds(10);
        private readonly SessionOptions options;
        private readonly EventHandler handler;
        private readonly Dictionary<string, ManualResetEventSlim> openings = new Dictionary<string, ManualResetEventSlim>();
        private readonly HashSet<string> services = new HashSet<string>();
        private readonly ManualResetEventSlim started = new ManualResetEventSlim();
        private TcpClient client;
        private StreamWriter writer;

        public Session(SessionOptions options, EventHandler handler)
        {
            this.options = options;
            this.handler = handler;
        }

        /// <summary>Connects and waits for the server's SessionStarted; false when nothing answers.</summary>
        public bool Start()
        {
            try
            {
                client = new TcpClient(options.ServerHost, options.ServerPort);
            }
            catch (SocketException)
            {
                return false;
            }
            var stream = client.GetStream();
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
            var reader = new StreamReader(stream, Encoding.UTF8);
            new Thread(() => Read(reader)) { IsBackground = true, Name = "Blpapi session" }.Start();
            Send("HELLO");
            return started.Wait(AnswerTimeout);
        }

        public void Stop()
        {
            client?.Close();
        }

        public bool OpenService(string uri)
        {
            var opened = new ManualResetEventSlim();
            lock (openings)
                openings[uri] = opened;
            Send("OPEN", uri);
            return opened.Wait(AnswerTimeout) && services.Contains(uri);
        }

        public Service GetService(string uri)
        {
            if (!services.Contains(uri))
                throw new InvalidOperationException("Service " + uri + " is not open");
            return new Service(uri);
        }

        public void SendRequest(Request request, CorrelationID correlationID)
        {
            Send(new object[] { "REQ", correlationID.Value, request.Operation }.Concat(request.Values.Select(v => v.Key + "=" + v.Value)).ToArray());
        }

        public void Subscribe(IList<Subscription> subscriptions)
        {
            foreach (var subscription in subscriptions)
                Send("SUB", subscription.CorrelationID.Value, subscription.Security, string.Join(",", subscription.Fields));
        }

        public void Unsubscribe(IList<Subscription> subscriptions)
        {
            foreach (var subscription in subscriptions)
                Send("UNSUB", subscription.CorrelationID.Value);
        }

        private void Send(params object[] fields)
        {
            lock (writer)
                writer.WriteLine(string.Join("\t", fields.Select(f => Convert.ToString(f, CultureInfo.InvariantCulture))));
        }

        private void Read(StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var f = line.Split('\t');
                    if (f.Length < 4 || f[0] != "MSG")
                        continue;
                    var values = f.Skip(4).Select(v => v.Split(new[] { '=' }, 2)).Where(v => v.Length == 2).ToDictionary(v => v[0], v => v[1]);
                    var type = (Event.EventType)Enum.Parse(typeof(Event.EventType), f[1]);
                    var message = new Message(Name.GetName(f[3]), new CorrelationID(long.Parse(f[2], CultureInfo.InvariantCulture)), new Element(values));
                    if (f[3] == "SessionStarted")
                        started.Set();
                    if (type == Event.EventType.SERVICE_STATUS && values.ContainsKey("serviceName"))
                    {
                        if (f[3] == "ServiceOpened")
                            services.Add(values["serviceName"]);
                        lock (openings)
                            if (openings.TryGetValue(values["serviceName"], out var opened))
                                opened.Set();
                    }
                    handler?.Invoke(new Event(type, message), this);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            handler?.Invoke(new Event(Event.EventType.SESSION_STATUS, new Message(Name.GetName("SessionTerminated"), new CorrelationID(0), new Element(new Dictionary<string, string>()))), this);
        }
    }
}
