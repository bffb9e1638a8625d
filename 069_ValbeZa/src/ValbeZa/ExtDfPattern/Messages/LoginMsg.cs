/*
 * Sends a login and a password as two consecutive strings, Login first. Its size, write and read
 * overrides do not call the KeyValueCollectionMsg versions, so the message body holds only these
 * two strings.
 */
using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class LoginMsg : KeyValueCollectionMsg
    {
        public String Login { get; set; }
        public String Password { get; set; }

        public override byte Type
        {
            get { return (byte) MessageType.Login; }
        }

        protected override int SizeCore
        {
            get
            {
                return WriteString(Login)
                       + WriteString(Password);
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteString(buffer, startIndex, Login);
            cursorIndex = WriteString(buffer, cursorIndex, Password);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;

            Login = ReadString(buffer, startIndex, out cursorIndex);
            // Password is read starting at the cursor where Login ended.
            Password = ReadString(buffer, cursorIndex, out cursorIndex);
        }
    }
}
