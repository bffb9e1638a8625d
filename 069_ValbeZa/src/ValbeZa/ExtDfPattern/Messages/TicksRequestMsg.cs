using System;

namespace ValbeZa.ExtDfPattern.Messages
{
    /// <summary>
    /// Asks for historical ticks of Symbol between FromDate and ToDate.
    /// </summary>
    public class TicksRequestMsg : MessageBase
    {
        private int _requestId;
        private string _symbol;
        private DateTime _fromDate;
        private DateTime _toDate;

        /// <summary>
        /// Echoed back in TicksResponseMsg.RequestId so a reply can be paired with its request when
        /// several are outstanding.
        /// </summary>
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

        /// <summary>
        /// The receiver picks the concrete message class by this byte, so it must stay distinct
        /// from the other messages' values.
        /// </summary>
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
                return 0;
            }
        }

        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
        }       
    }
}
