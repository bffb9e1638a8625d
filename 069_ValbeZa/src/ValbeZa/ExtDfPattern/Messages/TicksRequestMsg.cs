/*
 * Asks for the ticks of one symbol between two dates, tagged with a request id. The wire order is
 * id, symbol, from date, to date. SizeCore, SerializeCore and DeserializeCore each follow that
 * order, passing the cursor returned by one field to the next.
 */
using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    public class TicksRequestMsg : MessageBase
    {
        /// <summary>
        /// Lets a reply be matched to this request; TicksResponseMsg carries a field of the same
        /// name.
        /// </summary>
        private int _requestId;
        private string _symbol;
        private DateTime _fromDate;
        private DateTime _toDate;

        public int RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }        

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set { _fromDate = value; }
        }

        public DateTime ToDate
        {
            get { return _toDate; }
            set { _toDate = value; }
        }

        public override byte Type
        {
            get
            {
                return (byte)MessageType.TicksRequest;
            }
        }

        protected override int SizeCore
        {
            get
            {
                return WriteInt32(_requestId) + WriteString(_symbol) + WriteDateTime(_fromDate) + WriteDateTime(_toDate);
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
            var cursorIndex = WriteInt32(buffer, startIndex, _requestId);
            cursorIndex = WriteString(buffer, cursorIndex, _symbol);
            cursorIndex = WriteDateTime(buffer, cursorIndex, _fromDate);
            // The end date is the last field, so its returned index is dropped.
            WriteDateTime(buffer, cursorIndex, _toDate);
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
            int cursorIndex;
            // The id comes first here, as it does in SerializeCore; reading in any other order
            // would shift every later field.
            _requestId = ReadInt32(buffer, startIndex, out cursorIndex);
            _symbol = ReadString(buffer, cursorIndex, out cursorIndex);
            _fromDate = ReadDateTime(buffer, cursorIndex, out cursorIndex);
            _toDate = ReadDateTime(buffer, cursorIndex, out cursorIndex);
        }       
    }
}
