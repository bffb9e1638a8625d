/*
 * Sends the changes to one account's values as message type 19: the account, the number of
 * changes, then each change as its item's integer code and its double value. Reading builds a new
 * event args object from these fields and replaces Args with it.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    using ValbeZa.Plugins;

    public class DatafeedAccountChangedMsg : MessageBase
    {
        public DatafeedAccountChangedEventArgs Args { get; set; }


        public override byte Type => 19;

        /// <summary>
        /// The account, then the count of changes and each changed item with its value.
        /// </summary>
        protected override int SizeCore => WriteString(Args.Account) + WriteInt32(0) + Args.Changes.Count * (WriteInt32(0) + WriteDouble(0));

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Args.Account);
            // The count goes before the items so the reader can size its array before it reads
            // them.
            cursorIndex = WriteInt32(buffer, cursorIndex, Args.Changes.Count);
            foreach (var change in Args.Changes)
            {
                cursorIndex = WriteInt32(buffer, cursorIndex, (int)change.ChangedItem);
                cursorIndex = WriteDouble(buffer, cursorIndex, change.Value);
            }
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            var account = ReadString(buffer, startIndex, out cursorIndex);
            // The count read first sets the array length, and a count of zero gives an account
            // with no changes.
            var changes = new DatafeedAccountChangedEventArgs.Change[ReadInt32(buffer, cursorIndex, out cursorIndex)];
            for (var i = 0; i < changes.Length; i++)
                changes[i] = new DatafeedAccountChangedEventArgs.Change((AccountItem)ReadInt32(buffer, cursorIndex, out cursorIndex), ReadDouble(buffer, cursorIndex, out cursorIndex));
            Args = new DatafeedAccountChangedEventArgs(account, changes);
        }
    }
}
