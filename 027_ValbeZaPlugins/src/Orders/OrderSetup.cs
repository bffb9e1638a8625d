using System;
using System.CodeDom;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Nevron.Presentation;

namespace ValbeZa.Plugins.Orders
{
    /// <summary>
    /// Describes one order a trader sets up, kept as XML or JSON, compared by its trading fields
    /// and turned into an order to place for a chosen account and instrument.
    /// </summary>
    public class OrderSetup : ICloneable<OrderSetup>, ICloneable
    {
        public OrderSetup()
        {
        }

        [JsonProperty("orderId")]
        [XmlAttribute("OrderId")]
        public int Id { get; set; }

        [JsonProperty("price")]
        [XmlElement("Price")]
        public Price Price { get; set; }

        [JsonProperty("stopPrice")]
        [XmlElement("StopPrice")]
        public Price StopPrice { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public Quantity Quantity { get; set; }

        /// <summary>
        /// Quantity is stored as its string form so both serializers can read and write it; an
        /// empty or whitespace value leaves Quantity null.
        /// </summary>
        [JsonProperty("quantity")]
        [XmlAttribute("Quantity")]
        public string XmlQuantity
        {
            get => Quantity?.ToXmlValue();
            set => Quantity = !string.IsNullOrWhiteSpace(value) ? Quantity.FromXmlValue(value) : null;
        }

        [JsonProperty("timeInForce")]
        [XmlAttribute("TimeInForce")]
        public TimeInForce Tif { get; set; }

        [JsonProperty("type")]
        [XmlAttribute("Type")]
        public OrderType Type { get; set; }

        [JsonProperty("mode")]
        [XmlAttribute("Mode")]
        public OrderMode Mode { get; set; }

        [JsonProperty("action")]
        [XmlAttribute("Action")]
        public OrderDirection OrderDirection { get; set; }

        [JsonProperty("orderName")]
        [XmlAttribute("OrderName")]
        public string Name { get; set; }

        [JsonProperty("entrySignal")]
        [XmlAttribute("EntrySignal")]
        public string FromEntrySignal { get; set; }

        [JsonProperty("goodTillDate")]
        [XmlAttribute("GoodTillDate")]
        public DateTime Gtd { get; set; }

        [JsonProperty("customData")]
        [XmlAttribute("CustomData")]
        public byte[] CustomData { get; set; }

        #region options

        [JsonProperty("optionType")]
        [XmlElement("OptionType")]
        public OptionType? OptionType { get; set; }

        [JsonProperty("optionExpiry")]
        [XmlElement("OptionExpiry")]
        public DateTime? OptionExpiry { get; set; }

        [JsonProperty("optionStrike")]
        [XmlElement("OptionStrike")]
        public OptionStrike OptionStrike { get; set; }

        #endregion

        #region groups

        [XmlElement("OCO")]
        [JsonProperty("oco")]
        public OrdersSetupGroupInfo OCOGroup { get; set; }

        [JsonProperty("ifDone")]
        [XmlElement("IfDone")]
        public OrdersSetupGroupInfo IfDoneGroup { get; set; }

        [JsonProperty("oro")]
        [XmlElement("ORO")]
        public OrdersSetupGroupInfo OROGroup { get; set; }

        #endregion

        /// <summary>
        /// Only the name is taken from the live order; prices, volume and the flags are not read
        /// here.
        /// </summary>
        public virtual void FillData(
            ITradingOrder order,
            double basePrice,
            double tickSize,
            bool isFixedPrice,
            bool isFixedVolume)
        {
            //things that may change - name only
            Name = order.Name;
        }

        /// <summary>
        /// Price, stop price, name, time limits, custom data and groups are left out, so setups
        /// differing only in those hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.EvaluateHashCode(o =>
                new object[]
                {
                    o.OrderDirection,
                    o.Quantity,
                    o.Type,
                    o.Mode,
                    o.OptionType,
                    o.OptionExpiry,
                    o.OptionStrike
                });
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Prices are cloned, but group infos, custom data bytes and the option strike are the same
        /// instances shared with the copy.
        /// </summary>
        public OrderSetup Clone()
        {
            return new OrderSetup
            {
                OCOGroup = OCOGroup,
                Id = Id,
                Price = Price?.Clone(),
                StopPrice = StopPrice?.Clone(),
                XmlQuantity = XmlQuantity,
                FromEntrySignal = FromEntrySignal,
                Gtd = Gtd,
                CustomData = CustomData,
                IfDoneGroup = IfDoneGroup,
                Mode = Mode,
                Name = Name,
                OptionExpiry = OptionExpiry,
                OptionStrike = OptionStrike,
                OptionType = OptionType,
                OrderDirection = OrderDirection,
                OROGroup = OROGroup,
                Tif = Tif,
                Type = Type
            };
        }

        /// <summary>
        /// Two setups are equal when their hashes match, so equality follows the fields picked in
        /// GetHashCode rather than every property.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OrderSetup p)
            {
                return ReferenceEquals(this, p) || (this.EvaluateHashCode(p3 => p3.GetHashCode()) ==
                                                    p.EvaluateHashCode(p3 => p3.GetHashCode()));
            }

            return false;
        }

        /// <summary>
        /// Builds an order to place; throws when Quantity is null, since the order cannot be
        /// created without a volume.
        /// </summary>
        public Order4Place CreateOrder4Place(IAccount account, IInstrument instrument, ITimeFrame tf,
            double basePrice, double tickSize, string socialNetworkPublisher, long tyPostId)
        {
            if (Quantity == null) throw new ArgumentNullException(nameof(Quantity));

#if UNRESOLVED_API // OrderAsset, EquityOption, Option, Contract and the instruments' current-contract lookup stand nowhere
            // A contract in a group resolves to the front month, otherwise to the nearest related
            // instrument by expiration.
            var instr = ResolveOrderInstrument(instrument, instrument.Core) ?? instrument;
            var orderInstrument = instrument.Core.Instruments.GetCurrentContractFor(instr, DateTime.Now);
            // Falls back to the resolved instrument when no current contract is found for it.
            if (!orderInstrument.NotNull()) orderInstrument = instr;

            //final sanity check
            if (instr.InstrumentType == Api.Constants.InstrumentType.Option &&
                instrument.InstrumentType == Api.Constants.InstrumentType.Option)
            {
                var eo1 = instr as EquityOption;
                var io1 = instrument as EquityOption;

                if (!eo1.Strike.Equals(io1.Strike) || eo1.RightType != io1.RightType)
                    throw new Exception(
                        $"Order/Instrument option mismatch ({instr.Name} vs {instrument.Name}). This may be caused by unsynchronized instrument expiration settings. Please check your portfolio."
                    );
            }


            var plainOrder = new OrderAsset(orderInstrument)
            {
                CreatedForAccount = account,
                TradingOrderType = Type,
                TradingOrderMode = Mode,
                TradingOrderDirection = OrderDirection,
                TimeInForce = Tif,
                Quantity = Quantity,
                Name = $"{instrument.Name}/{account.Name}",
                SocialNetworkPublisher = socialNetworkPublisher,
                TYPostId = tyPostId,
                CustomData = CustomData,
                UId = Utils.GetRandomGuid()
            };

            //check, if that order is actually same as original one
            if (!this.Equals(plainOrder.ToSetup(false)))
                throw new Exception("Placed order does not match original setup");

            // Prices are worked out from the base price and tick size only after the match check,
            // so they never affect it.
            if (Price != null)
                plainOrder.Limit = Price.GetPriceValue(instrument, basePrice, tickSize);
            if (StopPrice != null)
                plainOrder.Stop = StopPrice.GetPriceValue(instrument, basePrice, tickSize);

            plainOrder.FromEntrySignal = FromEntrySignal;

            // An option setup places the order on a fresh instrument of the same type, filled with
            // the setup's right type, expiry and strike.
            if (OptionType != null)
            {
                if (!(instrument is Option))
                    throw new Exception("Unable to place option order for non-option instrument");

                plainOrder.Instrument = CreateInstrumentReplica(instrument);
                var option = plainOrder.Instrument as Option;
                option.RightType = OptionType.Value;
                // A missing expiry becomes DateTime.MinValue.
                option.ExpirationDate = OptionExpiry ?? DateTime.MinValue;

                if (OptionStrike != null)
                    option.Strike = instrument.RoundToTickSize(basePrice + OptionStrike.TicksAmountToStrike * tickSize, tickSize);
            }

            // DateTime.MinValue means no good-till date, so the order keeps its own.
            if (Gtd != DateTime.MinValue)
                plainOrder.GoodTillDate = Gtd;

            return plainOrder;
#else
            // A futures instrument here carries its own contract roll, so the order goes to the
            // instrument itself, on its current contract.
            var orderInstrument = ResolveOrderInstrument(instrument, instrument.Core);

            var plainOrder = new Order4Place
            {
                Account = account,
                Instrument = orderInstrument,
                TimeFrame = tf as TimeFrame,
                Type = Type,
                Mode = Mode,
                OrderDirection = OrderDirection,
                Tif = Tif,
                Quantity = Quantity.GetQuantity(instrument, account),
                Name = $"{instrument.Symbol}/{account.Name}",
                CustomData = CustomData != null ? TradingOrderCustomData.RestoreFromBytesInBinary(CustomData) : null
            };

            //check, if that order is actually same as original one
            if (!this.Equals(ToSetup(plainOrder, instrument, account)))
                throw new Exception("Placed order does not match original setup");

            // Prices are worked out from the base price and tick size only after the match check,
            // so they never affect it.
            if (Price != null)
                plainOrder.Price = Price.GetPrice(instrument, basePrice, tickSize, instrument.Core);
            if (StopPrice != null)
                plainOrder.StopPrice = StopPrice.GetPrice(instrument, basePrice, tickSize, instrument.Core);

            plainOrder.FromEntrySignal = FromEntrySignal;

            // An option setup places the order on a copy of the option instrument, filled with
            // the setup's right type, expiry and strike.
            if (OptionType != null)
            {
                if (instrument.InstrumentType != InstrumentType.Option)
                    throw new Exception("Unable to place option order for non-option instrument");

                plainOrder.Instrument = CreateInstrumentReplica(instrument);
                var option = new Instruments.OptionParameter
                {
                    OptionType = OptionType.Value,
                    // A missing expiry becomes DateTime.MinValue.
                    Expiry = OptionExpiry ?? DateTime.MinValue
                };
                if (OptionStrike != null)
                    option.Strike = ((Instrument)instrument).Round2TickSize(basePrice + OptionStrike.TicksAmountToStrike * tickSize, tickSize);
                plainOrder.Instrument.OptionInfo = option;
            }

            // DateTime.MinValue means no good-till date, so the order keeps its own.
            if (Gtd != DateTime.MinValue)
                plainOrder.Gtd = Gtd;

            return plainOrder;
#endif
        }

        /// <summary>
        /// The setup an order to place stands for: its direction, type, mode, this setup's
        /// quantity when the order's volume is what it gives, and this setup's option fields.
        /// </summary>
        private OrderSetup ToSetup(Order4Place order, IInstrument instrument, IAccount account)
        {
            return new OrderSetup
            {
                OrderDirection = order.OrderDirection,
                Type = order.Type,
                Mode = order.Mode,
                Quantity = Quantity.GetQuantity(instrument, account) == order.Quantity ? Quantity : new AbsoluteQuantity(order.Quantity),
                OptionType = OptionType,
                OptionExpiry = OptionExpiry,
                OptionStrike = OptionStrike
            };
        }

        /// <summary>
        /// Serializes the setup to JSON for publishing, limited to the readable properties of its
        /// runtime type.
        /// </summary>
        public string ToSocialNetworkString(ICore core, IInstrument instrument)
        {
#if UNRESOLVED_API // Core.DefaultJsonSerializerSettings stands nowhere
            var output = Core.DefaultJsonSerializerSettings;
#else
            var output = new JsonSerializerSettings();
#endif
            output.ContractResolver = new JsonExtension.LimitPropsContractResolver(
                GetType().GetProperties().Where(o => o.CanRead).Select(o => o.Name).ToArray(),
                instrument,
                core
            );
            var s = JsonConvert.SerializeObject(this, output);
            return s;
        }

#if UNRESOLVED_API // Contract, ContractGroups, Periodicity and the instruments' related-contract search (FindAllBy, Expiration) stand nowhere
        private IInstrument CreateInstrumentReplica(IInstrument source)
        {
            var replica = (IInstrument) Activator.CreateInstance(source.GetType());
            return replica;
        }

        /// <summary>
        /// Takes the earliest related instrument still in the future; if none, the one with the
        /// latest expiration, or null when none has an expiration.
        /// </summary>
        private IInstrument ResolveOrderInstrument(IInstrument sourceInstrument, ICore core)
        {
            if (sourceInstrument is Contract contract)
                if (contract.ContractGroupId != null)
                    return core.ContractGroups.GetFrontMonth(DateTime.Now,
                        new Periodicity(BarPeriodType.Month, BarPeriod.Month, 1), 1);

            var relatedInstruments = core.Instruments.FindAllBy(sourceInstrument).ToList();
            var instrument = relatedInstruments
                .Where(o => o.Expiration != null)
                .Where(o => o.Expiration.ExpirationDate.ExpiresOn.HasValue)
                .Where(o => o.Expiration.ExpirationDate.ExpiresOn > DateTime.Now)
                .OrderBy(x => x.Expiration.ExpirationDate.ExpiresOn)
                .FirstOrDefault()
                ?? relatedInstruments
                    .Where(x => x.Expiration != null)
                    .OrderByDescending(x => x.Expiration.ExpirationDate.ExpiresOn)
                    .FirstOrDefault();

            return instrument;
        }
#else
        private Instrument CreateInstrumentReplica(IInstrument source)
        {
            var replica = (Instrument) ((ICloneable) source).Clone();
            return replica;
        }

        /// <summary>
        /// An instrument with expiries resolves to itself: its current contract is its next expiry
        /// from now, which the instrument works out; any other instrument is taken as it is.
        /// </summary>
        private Instrument ResolveOrderInstrument(IInstrument sourceInstrument, ICore core)
        {
            return sourceInstrument as Instrument ?? core.InstrumentManager.GetInstrument(sourceInstrument.Symbol, sourceInstrument.InstrumentType);
        }
#endif

        #region ctr

        static OrderSetup()
        {
            // Registers the XML root name at runtime through TypeDescriptor instead of a class
            // attribute.
            TypeDescriptor.AddAttributes(typeof(OrderSetup), new[] {new XmlRootAttribute("OrderSetup")});
        }

        #endregion
    }
}
