/*
 * Identifies a position by an account string and a contract number so it can serve as a key in
 * hashed collections; equality and hashing both use exactly these two values.
 */
using System;

namespace AccountPositions
{
    internal sealed class AccountKey : IEquatable<AccountKey>
    {
        private readonly string account;
        private readonly Int32 contractId;

        public string Account
        {
            get { return account ?? string.Empty; }
        }

        public Int32 ContractId
        {
            get { return contractId; }
        }

        internal AccountKey(string account, Int32 contractId)
        {
            // Null is normalized here, so a key built with a null account equals and hashes like
            // one built with an empty account.
            this.account = account ?? string.Empty;
            this.contractId = contractId;
        }

        public bool Equals(AccountKey other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (!Equals(account, other.account))
            {
                return false;
            }
            if (!contractId.Equals(other.contractId))
            {
                return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AccountKey);
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes; equal keys always hash alike because both parts come from the
            // compared fields.
            return (account != null ? account.GetHashCode() : 0) ^ contractId.GetHashCode();
        }

        public override string ToString()
        {
            // Formats as account, a colon, then the number, e.g. account U1 with contract 42 gives
            // U1:42.
            return Account + ":" + contractId;
        }
    }
}
