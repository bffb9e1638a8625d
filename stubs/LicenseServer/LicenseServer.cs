// Stand-in for the licence/activation server: the main service (ValbeZaMainService) the core logs in to
// with the licence's activation key and the computer id (134 AlroniaMainService/MainServiceSession.cs, at the
// start's licence step, ACore.CheckLicenseAsync). It is a WCF host
// on this machine, written from the client's contract in 134 Srv/ValbeZaMainService.cs, and it ALWAYS
// refuses the login with the contract's fault (ServiceErrorInfo, ActivationKeyDoesNotExists).
// Run: LicenseServer.exe [port], then start ValbeZa.exe with -p App=net.tcp://127.0.0.1:<port>/ValbeZaMainService
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace LicenseServer
{
    [DataContract(Name = "User", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class User
    {
    }

    [DataContract(Name = "ServiceErrorInfoType", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public enum ServiceErrorInfoType
    {
        [EnumMember] Unknown = 0,
        [EnumMember] ActivationKeyDoesNotExists = 11,
    }

    [DataContract(Name = "ConnectRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class ConnectRequest
    {
        [DataMember] public string ActivationKey { get; set; }
        [DataMember] public string ComputerId { get; set; }
        [DataMember] public byte[] Certificate { get; set; }
    }

    [DataContract(Name = "ServiceErrorInfo", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class ServiceErrorInfo
    {
        [DataMember] public ServiceErrorInfoType ErrType { get; set; }
        [DataMember] public string Message { get; set; }
    }

    [ServiceContract(Name = "ValbeZaMainServiceCallback")]
    public interface IMainServiceCallback
    {
        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/ValbeZaMainService/OnMessage")]
        void OnMessage(object msg);
    }

    [ServiceContract(Name = "ValbeZaMainService", CallbackContract = typeof(IMainServiceCallback))]
    public interface IMainService
    {
        [OperationContract(ReplyAction = RefusingMainService.LoginReplyAction)]
        [FaultContract(typeof(ServiceErrorInfo), Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/LoginServiceFaultError", Name = "ServiceFault", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Shared.DataStructures")]
        User Login(string applicationToken, string activationKey, string computerId);

        [OperationContract(ReplyAction = RefusingMainService.ConnectReplyAction)]
        [FaultContract(typeof(ServiceErrorInfo), Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/ConnectServiceFaultError", Name = "ServiceFault", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Shared.DataStructures")]
        void Connect(ConnectRequest request);
    }

    /// <summary>
    /// The refusing main service on 127.0.0.1 (net.tcp, text encoding, no security, as the core's binding).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class RefusingMainService : IMainService, IDisposable
    {
        internal const string LoginReplyAction = "http://www.valbeza.com/SrvContract/ValbeZaMainService/LoginResponse";
        internal const string ConnectReplyAction = "http://www.valbeza.com/SrvContract/ValbeZaMainService/ConnectResponse";

        private readonly ServiceHost _host;

        public RefusingMainService(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Address = "net.tcp://127.0.0.1:" + port + "/ValbeZaMainService";
            _host = new ServiceHost(this);
            _host.AddServiceEndpoint(typeof(IMainService), new CustomBinding(new TextMessageEncodingBindingElement(), new TcpTransportBindingElement()), Address);
            _host.Description.Behaviors.Add(new ReplyActionFaults());
            _host.Open();
        }

        public string Address { get; private set; }

        /// <summary>
        /// The logins refused so far.
        /// </summary>
        public int RefusedLogins { get; private set; }

        public User Login(string applicationToken, string activationKey, string computerId)
        {
            throw Refuse(activationKey);
        }

        /// <summary>
        /// The session's login (the fuller session connects with a request) is refused the same way.
        /// </summary>
        public void Connect(ConnectRequest request)
        {
            throw Refuse(request?.ActivationKey);
        }

        private FaultException<ServiceErrorInfo> Refuse(string activationKey)
        {
            RefusedLogins++;
            return new FaultException<ServiceErrorInfo>(
                new ServiceErrorInfo { ErrType = ServiceErrorInfoType.ActivationKeyDoesNotExists, Message = "No licence is registered for activation key '" + activationKey + "'." },
                new FaultReason("Licence refused"));
        }

        public void Dispose()
        {
            _host.Close();
        }

        /// <summary>
        /// Sends a fault under the operation's reply action: Mono's duplex client hands a reply to the
        /// waiting call only when its action is the operation's.
        /// </summary>
        private sealed class ReplyActionFaults : IErrorHandler, IServiceBehavior
        {
            public bool HandleError(Exception error)
            {
                return true;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                var faultException = error as FaultException;
                var action = OperationContext.Current?.IncomingMessageHeaders?.Action;
                if (faultException != null)
                    fault = Message.CreateMessage(version, faultException.CreateMessageFault(),
                        action != null && action.EndsWith("/Connect") ? ConnectReplyAction : LoginReplyAction);
            }

            public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
            {
            }

            public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
                foreach (ChannelDispatcher dispatcher in serviceHostBase.ChannelDispatchers)
                    dispatcher.ErrorHandlers.Add(this);
            }

            public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
            }
        }

        public static void Main(string[] args)
        {
            using (var service = new RefusingMainService(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                Console.WriteLine("Refusing main service at " + service.Address + "; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
