/*
 * Carries one account's identifier, display name and name, all fixed by the constructor and read
 * back through two getter methods and one property; nothing changes them afterwards.
 */
using System;

namespace AccountModels
{
    internal class AccountInfo
    {
        private readonly Guid accountId;
        private readonly string displayName;
        private readonly string name;

        public Guid GetAccountId()
        {
            return this.accountId;
        }

        public string DisplayName
        {
            get { return this.displayName; }
        }

        public string GetName()
        {
            return this.name;
        }

        /// <summary>
        /// Stores the arguments as given, so null names stay null.
        /// </summary>
        public AccountInfo(Guid accountId, string displayName, string name)
        {
            this.accountId = accountId;
            this.displayName = displayName;
            this.name = name;
        }
    }
}
