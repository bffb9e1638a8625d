/*
 * Carries one string as the whole message body, so the size, serialize and deserialize steps all
 * deal with Str alone.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public sealed class StringMsg : MessageBase
    {
        public string Str;

        public override byte Type
        {
            get { return (byte)MessageType.String; }
        }

        protected override int SizeCore
        {
            get
            {
                return WriteString(Str);
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            WriteString(buffer, startIndex, Str);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            // The end cursor is unused because the string is the only field.
            Str = ReadString(buffer, startIndex, out cursorIndex);
        }
    }
}
