using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// An error of the other side: the exception's type name and its message.
    /// </summary>
    public class ExceptionMsg : KeyValueCollectionMsg
    {
        public ExceptionMsg()
        {
        }

        public ExceptionMsg(Exception ex)
        {
            ExceptionType = ex.GetType().FullName;
            Message = ex.Message;
        }

        public string ExceptionType { get; set; }

        public string Message { get; set; }

        public override byte Type
        {
            get { return (byte)MessageType.Exception; }
        }

        protected override int SizeCore
        {
            get { return WriteString(ExceptionType) + WriteString(Message); }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            startIndex = WriteString(buffer, startIndex, ExceptionType);
            WriteString(buffer, startIndex, Message);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            ExceptionType = ReadString(buffer, startIndex, out startIndex);
            Message = ReadString(buffer, startIndex, out startIndex);
        }
    }
}
