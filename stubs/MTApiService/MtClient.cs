// Stand-in for the MetaTrader bridge's WCF duplex client (MTApiService), which no registry serves. It keeps the
// members 113 calls; each command goes as one JSON POST to the endpoint address (http://host:port/MTApiService)
// and the terminal's answer is the JSON response. No terminal answering means the server failed.
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using Newtonsoft.Json;

namespace MTApiService
{
    public enum CommandType { Ping = 0 }

    public enum CommandPriority { Normal = 0, New = 1 }

    public enum EventType { ExpertRemove = 10000 }

    public class MtCommandParameter
    {
        public string name { get; set; }
        public string type { get; set; }
        public string stringValue { get; set; }
    }

    public class MtCommand
    {
        public const int SYNC_COMMAND_IDENT = 0;
        public const int ASYNC_COMMAND_IDENT = 1;

        public int commandType { get; set; }
        public int commandIdentifier { get; set; }
        public CommandPriority priority { get; set; }
        public string flag { get; set; }
        public MtCommandParameter[] parameters { get; set; } = new MtCommandParameter[0];
    }

    public class MtResultContainer
    {
        public string type { get; set; }
        public string stringValue { get; set; }
        public double[] arrayDouble { get; set; }
        public int[] arrayInt { get; set; }
        public bool[] arrayBool { get; set; }
        public string[] arrayString { get; set; }
    }

    public class MtResponse
    {
        public MtResultContainer resultContainer { get; set; }
        public int[] arrayInt { get; set; }
    }

    public class MtEvent
    {
        public int eventType { get; set; }
        public MtResponse returnValue { get; set; }
    }

    /// <summary>The duplex callback object; the terminal's events reach the client's OnReceived.</summary>
    public class MtCallback
    {
    }

    public class MtDuplexChannel
    {
        public string SessionId { get; } = Guid.NewGuid().ToString("N");
    }

    public class MtClient
    {
        private readonly Uri _address;

        public MtClient() : this(null, null, new EndpointAddress("http://127.0.0.1:8222/MTApiService"))
        {
        }

        public MtClient(InstanceContext instanceContext, Binding binding, EndpointAddress address)
        {
            InstanceContext = instanceContext;
            _address = address.Uri;
        }

        public InstanceContext InstanceContext { get; set; }
        public MtDuplexChannel InnerDuplexChannel { get; } = new MtDuplexChannel();
        public bool IsClientConnected { get; private set; }

        public event EventHandler ServerFailed;
        public event EventHandler ServerDisconnected;
        public event Action<MtEvent> OnReceived;

        /// <summary>Opens the channel: the terminal must answer a ping.</summary>
        public void Open()
        {
            Post(new MtCommand { commandType = (int)CommandType.Ping });
        }

        public void Connect()
        {
            Open();
            IsClientConnected = true;
        }

        public MtResponse ExecuteCommand(MtCommand command)
        {
            try
            {
                return Post(command);
            }
            catch (Exception)
            {
                IsClientConnected = false;
                ServerFailed?.Invoke(this, EventArgs.Empty);
                throw;
            }
        }

        public void ExecuteCommandAsync(MtCommand command)
        {
            System.Threading.Tasks.Task.Run(() => ExecuteCommand(command));
        }

        private MtResponse Post(MtCommand command)
        {
            var request = (HttpWebRequest)WebRequest.Create(_address);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = 10000;
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(command));
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    var answer = JsonConvert.DeserializeObject<MtAnswer>(reader.ReadToEnd());
                    foreach (var e in answer.events ?? new MtEvent[0])
                        OnReceived?.Invoke(e);
                    return answer.response ?? new MtResponse();
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse refused)
            {
                using (var reader = new StreamReader(refused.GetResponseStream(), Encoding.UTF8))
                    throw new ExecutionException((int)refused.StatusCode, reader.ReadToEnd());
            }
        }

        /// <summary>One answer of the terminal: the command's response and the events it queued for this client.</summary>
        private class MtAnswer
        {
            public MtResponse response { get; set; }
            public MtEvent[] events { get; set; }
        }
    }
}
