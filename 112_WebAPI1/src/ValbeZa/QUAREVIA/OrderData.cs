/*
 * Pairs an order id with a client order id and converts the pair to and from one string of the
 * form clientOrderId/orderId, with the client id first.
 */
using System;

namespace ValbeZa.QUAREVIA {
    public sealed class OrderData {
        private String orderId;
        private String clientOrderId;

        public String OrderId {
            get {
                return this.orderId;
            }
            set {
                this.orderId = value;
            }
        }

        public String ClientOrderId {
            get {
                return this.clientOrderId;
            }
            set {
                this.clientOrderId = value;
            }
        }

        public OrderData() {
        }

        public OrderData(String orderId, String clientOrderId) {
            this.orderId = orderId;
            this.clientOrderId = clientOrderId;
        }

        public static OrderData FromDatafeedData(String data) {
            if (data == null) {
                throw new ArgumentNullException("data");
            }
            Char[] separators = new Char[]
            {
                '/'
            };
            String[] parts = data.Split(separators);
            // Only the first two parts are used. For "c1/o1/x" the client id is "c1", the order id
            // is "o1" and "x" is ignored. A string with no slash throws.
            if (parts.Length < 2) {
                throw new ArgumentException("Invalid datafeed data");
            }
            String clientOrderId = String.Empty;
            String orderId = String.Empty;
                clientOrderId = parts[0];
                orderId = parts[1];
            return new OrderData(orderId, clientOrderId);
        }

        public String ToDatafeedData() {
            return OrderData.CreateDatafeedData(this.orderId, this.clientOrderId);
        }

        public static String CreateDatafeedData(String orderId, String clientOrderId) {
            // Null ids become empty strings. CreateDatafeedData(null, "c1") gives "c1/", and
            // FromDatafeedData splits that into "c1" and an empty order id, so the round trip
            // still succeeds.
            return (clientOrderId != null ? clientOrderId : String.Empty) + "/" + (orderId != null ? orderId : String.Empty);
        }
    }
}
