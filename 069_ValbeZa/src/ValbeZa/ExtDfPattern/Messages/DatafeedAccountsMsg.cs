/*
 * Sends a list of accounts as message type 18. Each account goes out as its number, currency code,
 * demo flag and instrument-type code, then a counted run of value items with their doubles, then a
 * counted run of extension key and value strings. SizeCore must add up the same pieces that
 * SerializeCore writes, and DeserializeCore reads them back in that order into new
 * DatafeedAccountEx objects. Reading empties the list first, so one message object can take a new
 * list each time.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    using System.Collections.Generic;
    using ValbeZa.Plugins;

    public class DatafeedAccountsMsg : MessageBase
    {
        private readonly List<DatafeedAccountEx> m_Accounts = new List<DatafeedAccountEx>();

        /// <summary>
        /// The list itself: the bridges add their accounts to it before sending.
        /// </summary>
        public IList<DatafeedAccountEx> Accounts => m_Accounts;


        public override byte Type => 18;

        /// <summary>
        /// The count, then per account its number, currency, demo flag, instrument types, its values
        /// (count, then item and value) and its extensions (count, then key and value).
        /// </summary>
        protected override int SizeCore
        {
            get
            {
                var size = WriteInt32(0);
                foreach (var account in m_Accounts)
                {
                    // The two Int32 sizes stand for currency and instrument types and the Boolean
                    // for the demo flag; they are grouped here, not in write order, which leaves
                    // the sum unchanged. The last Int32 is the value count.
                    size += WriteString(account.AccountNumber) + 2 * WriteInt32(0) + WriteBoolean(false) + WriteInt32(0);
                    if (account.AccountValues != null)
                        size += account.AccountValues.Count * (WriteInt32(0) + WriteDouble(0));
                    // Size of the extensions count, which is written even when the dictionary is
                    // empty.
                    size += WriteInt32(0);
                    foreach (var pair in account.Extensions)
                        size += WriteString(pair.Key) + WriteString(pair.Value);
                }
                return size;
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteInt32(buffer, startIndex, m_Accounts.Count);
            foreach (var account in m_Accounts)
            {
                cursorIndex = WriteString(buffer, cursorIndex, account.AccountNumber);
                cursorIndex = WriteInt32(buffer, cursorIndex, (int)account.Currency);
                cursorIndex = WriteBoolean(buffer, cursorIndex, account.IsDemo);
                cursorIndex = WriteInt32(buffer, cursorIndex, (int)account.SupportedInstrumentTypes);
                // A null AccountValues is sent as a count of zero with no items, so the receiver
                // gets an empty collection, not null.
                cursorIndex = WriteInt32(buffer, cursorIndex, account.AccountValues == null ? 0 : account.AccountValues.Count);
                if (account.AccountValues != null)
                {
                    foreach (var value in account.AccountValues)
                    {
                        cursorIndex = WriteInt32(buffer, cursorIndex, (int)value.Key);
                        cursorIndex = WriteDouble(buffer, cursorIndex, value.Value);
                    }
                }
                cursorIndex = WriteInt32(buffer, cursorIndex, account.Extensions.Count);
                foreach (var pair in account.Extensions)
                {
                    cursorIndex = WriteString(buffer, cursorIndex, pair.Key);
                    cursorIndex = WriteString(buffer, cursorIndex, pair.Value);
                }
            }
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            m_Accounts.Clear();
            var count = ReadInt32(buffer, startIndex, out cursorIndex);
            for (var i = 0; i < count; i++)
            {
                // The object initializer runs in source order, so its four reads follow the write
                // order, each moving cursorIndex on for the next.
                var account = new DatafeedAccountEx
                {
                    AccountNumber = ReadString(buffer, cursorIndex, out cursorIndex),
                    Currency = (Currencies)ReadInt32(buffer, cursorIndex, out cursorIndex),
                    IsDemo = ReadBoolean(buffer, cursorIndex, out cursorIndex),
                    SupportedInstrumentTypes = (InstrumentTypes)ReadInt32(buffer, cursorIndex, out cursorIndex),
                    AccountValues = new AccountValues()
                };
                var values = ReadInt32(buffer, cursorIndex, out cursorIndex);
                // Values are stored through the indexer, so if an item code came twice the second
                // value would replace the first.
                for (var j = 0; j < values; j++)
                    account.AccountValues[(AccountItem)ReadInt32(buffer, cursorIndex, out cursorIndex)] = ReadDouble(buffer, cursorIndex, out cursorIndex);
                var extensions = ReadInt32(buffer, cursorIndex, out cursorIndex);
                for (var j = 0; j < extensions; j++)
                    account.Extensions[ReadString(buffer, cursorIndex, out cursorIndex)] = ReadString(buffer, cursorIndex, out cursorIndex);
                m_Accounts.Add(account);
            }
        }
    }
}
