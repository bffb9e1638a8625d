/*
 * Holds one deal of an order as Newtonsoft.Json reads it. The five money and size amounts arrive
 * as text and are turned into doubles by the constructor. Tickets, account, symbol, deal entry,
 * deal type and time are filled in through their setters afterwards. Text that cannot be read as a
 * number becomes 0 rather than raising an error, so a malformed amount looks the same as a real
 * zero. Fields left out of the JSON keep their initial values.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace MtApi5
{
    public class MqlExecution
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor and matches each parameter to the JSON property
        /// of the same name. A property that is absent passes null, which TryParseDouble stores as
        /// 0. For example Price "1.23450" gives 1.2345 and Volume "abc" gives 0.
        /// </summary>
        [JsonConstructor]
        public MqlExecution(
            string Price,
            string Volume,
            string Swap,
            string Commission,
            string Fee
            )
        {
            price = TryParseDouble(Price);
            volume = TryParseDouble(Volume);
            swap = TryParseDouble(Swap);
            commission = TryParseDouble(Commission);
            fee = TryParseDouble(Fee);
        }
        private ulong dealTicket;
        public ulong DealTicket
        {
            get
            {
                return dealTicket;
            }
            set
            {
                dealTicket = value;
            }
        }
        private string account;
        public string Account
        {
            get
            {
                return account;
            }
            set
            {
                account = value;
            }
        }
        private string symbol;
        public string Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                symbol = value;
            }
        }
        private double volume;
        public double Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = value;
            }
        }
        private double price;
        public double Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
        private double swap;
        public double Swap
        {
            get
            {
                return swap;
            }
            set
            {
                swap = value;
            }
        }
        private double commission;
        public double Commission
        {
            get
            {
                return commission;
            }
            set
            {
                commission = value;
            }
        }
        private double fee;
        public double Fee
        {
            get
            {
                return fee;
            }
            set
            {
                fee = value;
            }
        }
        private ulong positionTicket;
        public ulong PositionTicket
        {
            get
            {
                return positionTicket;
            }
            set
            {
                positionTicket = value;
            }
        }
        private ulong orderTicket;
        public ulong OrderTicket
        {
            get
            {
                return orderTicket;
            }
            set
            {
                orderTicket = value;
            }
        }
        /// <summary>
        /// Used when the JSON has no DealEntry; the setter replaces it otherwise.
        /// </summary>
        private ENUM_DEAL_ENTRY dealEntry = ENUM_DEAL_ENTRY.DEAL_ENTRY_IN;
        public ENUM_DEAL_ENTRY DealEntry
        {
            get
            {
                return dealEntry;
            }
            set
            {
                dealEntry = value;
            }
        }
        /// <summary>
        /// DealType reads as a balance deal until the JSON supplies a type.
        /// </summary>
        private ENUM_DEAL_TYPE dealType = ENUM_DEAL_TYPE.DEAL_TYPE_BALANCE;
        public ENUM_DEAL_TYPE DealType
        {
            get
            {
                return dealType;
            }
            set
            {
                dealType = value;
            }
        }

        private ulong dealTime;
        public ulong DealTime
        {
            get
            {
                return dealTime;
            }
            set
            {
                dealTime = value;
            }
        }

        /// <summary>
        /// Accepts a sign, surrounding spaces, a decimal point, an exponent and comma group
        /// separators, so "1,000.5" reads as 1000.5 and "1.5e2" as 150.
        /// </summary>
        private static double TryParseDouble(string value)
        {
            double result;
            // The invariant culture is used so that "1.5" reads the same whatever the machine's
            // decimal separator is.
            return double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result) ?
                    result : 0;
        }

    }
}
