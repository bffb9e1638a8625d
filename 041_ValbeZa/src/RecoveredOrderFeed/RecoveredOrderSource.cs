/*
 * Holds login details together with a recovered option contract. IsReady reports whether a
 * contract is present. System and password are fixed at construction, while account and gateway
 * can be set at any time. Dispose drops the contract.
 */
using Core.Lifecycle;
using OptionContracts;

namespace RecoveredOrderFeed
{
    internal class RecoveredOrderSource : ManagedWorker
    {
        private readonly string loginSystem;
        private readonly string loginPassword;
        private string loginAccount;
        private string loginGateway;
        private OptionContract recoveredOrder;
        private bool isReady;

        public string LoginAccount
        {
            get { return loginAccount; }
            set { loginAccount = value; }
        }

        public string LoginPassword
        {
            get { return loginPassword; }
        }

        public string LoginSystem
        {
            get { return loginSystem; }
        }

        public string LoginGateway
        {
            get { return loginGateway; }
            set { loginGateway = value; }
        }

        public OptionContract RecoveredOrder
        {
            get { return recoveredOrder; }
            set
            {
                recoveredOrder = value;
                // IsReady always follows the contract: a non-null value sets it and null clears
                // it. Its setter is private, so this is the only path that changes it.
                IsReady = value != null;
            }
        }

        public bool IsReady
        {
            get { return isReady; }
            private set { isReady = value; }
        }

        public RecoveredOrderSource(string loginSystem, string loginPassword)
        {
            this.loginSystem = loginSystem;
            this.loginPassword = loginPassword;
        }

        public override void Dispose()
        {
            // Going through the property rather than the field also resets IsReady to false.
            RecoveredOrder = null;
        }
    }
}
