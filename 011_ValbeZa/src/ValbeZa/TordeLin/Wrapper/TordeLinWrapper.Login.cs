using System;
using MBTCOMLib;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using JaldaVel;

namespace ValbeZa.TordeLin.Wrapper
{
    internal partial class TordeLinWrapper
    {
        /// <summary>
        /// The wrapper's strings: found here before the ValbeZa.Resources namespace of the plug-in.
        /// </summary>
        private sealed class Resources : Properties.Resources
        {
        }

        /// <summary>
        /// Creates the broker's manager, hooks its events, and logs in with the message's user and
        /// password. A refused login reports its reason as an exception message, then the
        /// Disconnected status; the history manager is created once the login is accepted.
        /// </summary>
        private void ProcessLoginMsg(LoginMsg msg)
        {
            _logFilePath = msg["LogFile"];
            var manager = new MbtComMgr();
            _manager = manager;
            manager.OnLogonDeny += OnLogonDeny;
            manager.OnHealthUpdate += OnHealthUpdate;
            manager.OnCriticalShutdown += OnCriticalShutdown;
            manager.OnAlertAdded += OnAlertAdded;
            _quotes = manager.Quotes;
            _orderClient = manager.OrderClient;
            _orderClient.OnAccountLoaded += OnAccountLoaded;
            _orderClient.OnHistoryAdded += OnHistoryAdded;
            _orderClient.OnPositionAdded += OnPositionAdded;
            _orderClient.OnPositionUpdated += OnPositionUpdated;
            _orderClient.OnBalanceUpdate += OrderClientOnBalanceUpdate;

            Status = DatafeedConnectionStatus.Connecting;
            if (!manager.DoLogin(0, msg.Login, msg.Password))
            {
                _client.SendMessage(new ExceptionMsg(new ApplicationException(_connectionFailedDesc)));
                Status = DatafeedConnectionStatus.Disconnected;
                return;
            }

            _histMgr = new MbtHistMgr();
            _histMgr.OnDataEvent += HistMgrOnDataEvent;
            _histMgr.OnError += HistMgrOnError;
        }
    }
}
