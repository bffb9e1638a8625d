using Core.Lifecycle;
using OptionContracts;

namespace RecoveredOrderFeed
{
    /// <summary>
    /// Holds the login details used to fetch recovered orders and the order that comes back.
    /// </summary>
    internal class RecoveredOrderSource : ManagedWorker
    {
        /// <summary>
        /// The system and password are readonly and come only from the constructor; the account and
        /// gateway stay settable.
        /// </summary>
        private readonly string loginSystem;
        private readonly string loginPassword;
        private string loginAccount;
        private string loginGateway;
        private OptionContract recoveredOrder;
        private bool isReady;

        public string LoginAccount
        {
            get { return null; }
            set { }
        }

        public string LoginPassword
        {
            get { return null; }
        }

        public string LoginSystem
        {
            get { return null; }
        }

        public string LoginGateway
        {
            get { return null; }
            set { }
        }

        public OptionContract RecoveredOrder
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The private setter means only this class marks itself ready.
        /// </summary>
        public bool IsReady
        {
            get { return true; }
            private set { }
        }

        /// <summary>
        /// Only the system and password are needed to construct; set the account and gateway before
        /// use.
        /// </summary>
        public RecoveredOrderSource(string loginSystem, string loginPassword) { }

        public override void Dispose()
        {
        }
    }
}
