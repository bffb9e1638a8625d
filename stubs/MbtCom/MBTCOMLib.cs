// Stand-in for the broker's COM communication manager (MBTCOMLib), which no registry serves. The broker's
// trading and quote servers command other machines and are not rebuilt: this manager reaches none, so its login
// is refused (OnLogonDeny, then DoLogin returns false) and no server ever reports a logon. Members: those the
// TordeLin wrapper (011) calls.
using System;
using System.Collections.Generic;
using MBTORDERSLib;
using MBTQUOTELib;

namespace MBTCOMLib
{
    public enum enumServerIndex
    {
        enumIndexQuotes,
        enumIndexPerms,
        enumIndexOrders,
    }

    public enum enumConnectionState
    {
        enumStateDisconnected,
        enumStateConnecting,
        enumStateLoggedOn,
    }

    public class MbtAlert
    {
        public string Message { get; set; }
    }

    public interface IMbtComMgr
    {
        DateTime CurrentUTCDateTime { get; }
        List<MbtAlert> Alerts { get; }
        MbtOrderClient OrderClient { get; }
        IMbtQuotes Quotes { get; }
        bool DoLogin(int memberId, string userName, string password);

        event Action<string> OnLogonDeny;
        event Action<enumServerIndex, enumConnectionState> OnHealthUpdate;
        event Action OnCriticalShutdown;
        event Action<MbtAlert> OnAlertAdded;
    }

    public class MbtComMgr : IMbtComMgr
    {
        private readonly MbtOrderClient _orderClient = new MbtOrderClient();
        private readonly MbtQuotes _quotes = new MbtQuotes();

        public DateTime CurrentUTCDateTime => DateTime.UtcNow;
        public List<MbtAlert> Alerts { get; } = new List<MbtAlert>();
        public MbtOrderClient OrderClient => _orderClient;
        public IMbtQuotes Quotes => _quotes;

        public event Action<string> OnLogonDeny;
        public event Action<enumServerIndex, enumConnectionState> OnHealthUpdate;
        public event Action OnCriticalShutdown;
        public event Action<MbtAlert> OnAlertAdded;

        /// <summary>
        /// No trading server is reachable from here: every login is denied with the reason.
        /// </summary>
        public bool DoLogin(int memberId, string userName, string password)
        {
            OnLogonDeny?.Invoke(string.Format("Login of '{0}' refused: no broker server is reachable (stand-in)", userName));
            return false;
        }
    }
}
