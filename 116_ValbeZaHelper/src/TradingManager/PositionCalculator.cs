using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Works out the next state of a position or trade from a single execution, returning a new
    /// object and leaving the input as it was.
    /// </summary>
    public abstract class PositionCalculator<TPosition> where TPosition : Position
    {
        #region Fields
        protected readonly ITradingManager Manager;
        #endregion //Fields

        protected abstract TPosition CreatePositionInstanse();

        #region Constructors
        protected PositionCalculator(ITradingManager manager)
        {
            this.Manager = manager;
        }
        #endregion // Constructors

        #region Methods

        public TPosition AddExecution2Position(Position position, Execution execution, double currencyFactor, out double closedPL)
        {
            return this.AddExecution2Position(position, execution.Order.OrderDirection, execution.Price, execution.Quantity, execution.Commission, execution.LastChange, currencyFactor, out closedPL);
        }
        
        /// <summary>
        /// Calculates the new position state by adding execution passed
        /// </summary>
        /// <param name="position">The current position state</param>
        /// <param name="orderDirection"></param>
        /// <param name="filledPrice"></param>
        /// <param name="filledQuantity"></param>
        /// <param name="commission"></param>
        /// <param name="dt"></param>
        /// <param name="currencyFactor">Currency factor</param>
        /// <returns>The new position state after adding execution passed</returns>
        public TPosition AddExecution2Position(Position position, OrderDirection orderDirection, double filledPrice, int filledQuantity, double commission, DateTime dt, double currencyFactor, out double closedPL) 
        {
            closedPL = 0;
            TPosition cloned;
            // The result is always a new object, so the caller's position is never changed.
            if (position == null)// open new position
            {
                cloned = this.CreatePositionInstanse();
            }
            else
            {
                cloned = this.CreatePositionInstanse();
                Position.Copy(position, cloned);
            }
            if(cloned == null)
                throw new NullReferenceException("Clone not created");

            #region Position Type

            PositionType pt;
            switch (orderDirection)
            {
                case OrderDirection.Buy:
                    pt = PositionType.Long;
                    break;
                case OrderDirection.Sell:
                    pt = PositionType.Short;
                    break;
                default:
                    // Without Buy or Sell, the sign of the quantity sets the direction. A zero
                    // quantity keeps the current type, or treats Undefined as Long. Here position
                    // must not be null.
                    if (filledQuantity > 0)
                        pt = PositionType.Long;
                    else if (filledQuantity == 0)
                        pt = position.Type == PositionType.Undefined? PositionType.Long : position.Type;
                    else
                        pt = PositionType.Short;
                    break;
            }

            #endregion

            if (position == null || position.Quantity == 0)// open new position
            {
                cloned.EntryPrice = filledPrice;
                cloned.CreatedDateTime = dt;
                cloned.Price = cloned.EntryPrice;
                // Short fills are stored with a negative quantity so that the sum below keeps the
                // sign convention.
                if (pt == PositionType.Short)
                    filledQuantity = -(Math.Abs(filledQuantity));
            }
            else if (pt == position.Type)// scaling in
            {
                cloned.Price = CalculateAvgPrice(position.Price, position.Quantity, filledPrice, filledQuantity, commission);
            }
            else if(Math.Abs(position.Quantity) == Math.Abs(filledQuantity))// scaling out
            {
                cloned.Price = position.Price;
                closedPL = CalculateProfitLoss(cloned, filledPrice, filledQuantity, commission, currencyFactor);
            }
            else if (Math.Abs(position.Quantity) > Math.Abs(filledQuantity))//is partially closed
            {
                cloned.Price = position.Price;
                closedPL = CalculateProfitLoss(cloned, filledPrice, filledQuantity, commission, currencyFactor);
            } 
            else//reverse position
            {
                // On a reversal, only the old quantity is realised, and what is left opens at the
                // fill price.
                cloned.Price = filledPrice;
                closedPL = CalculateProfitLoss(position, filledPrice, -position.Quantity, commission, currencyFactor);
            }
            // Adding signed quantities gives the result. For example, 100 + (-150) = -50, a short
            // of 50.
            cloned.Quantity = position == null ? filledQuantity : position.Quantity + filledQuantity;
            // A flat result is marked Undefined rather than Flat.
            cloned.OriginType = cloned.Quantity == 0 ? PositionType.Undefined : pt;
            cloned.LastChangeDateTime = dt;
            return cloned;
        }

        public static double CalculateAvgPrice(Position position, Execution execution)
        {
            return CalculateAvgPrice(position.Price, position.Quantity, execution.Price, execution.Quantity, execution.Commission);
        }
        /// <summary>
        /// Calculates average price
        /// </summary>
        /// <param name="price">Initial price</param>
        /// <param name="quantity"></param>
        /// <param name="filledPrice">Price of filled order</param>
        /// <param name="filledQuantity"></param>
        /// <param name="commission"></param>
        /// <returns></returns>
        public static double CalculateAvgPrice(double price, long quantity, double filledPrice, long filledQuantity, double commission = .0)
        {
            // Commission is added to the fill's cost. For example, 10 at 100 plus 10 at 110 with
            // commission 2 gives (1000 + 1102) / 20 = 105.1, before tick rounding. The result is
            // NaN or infinite when quantity plus filledQuantity is zero.
            double avgPrice = ((price * quantity) + ((filledQuantity * filledPrice) + commission)) / (quantity + filledQuantity);
#if UNRESOLVED_API // AtCommon.Math.AtMath and Core.Instance.Providers.DataProvider.TicksPerPoint stand nowhere
            return AtCommon.Math.AtMath.TicksRounded(avgPrice, Core.Instance.Providers.DataProvider.TicksPerPoint);
#else
            return avgPrice;
#endif
        }

        public TPosition CreatePosition(ITradingExecution execution, double currencyFactor)
        {
            double dummy;
            // The realised profit/loss is thrown away.
            return AddExecution2Position(null, execution.Order.OrderDirection, execution.Price,
                execution.Quantity, execution.Commission,
                execution.LastChange, currencyFactor, out dummy);
        }

        /// <summary>
        /// Updates the quote price and the open profit/loss of the position
        /// </summary>
        /// <param name="position"></param>
        /// <param name="level1Quote"></param>
        /// <param name="currencyFactor"></param>
        /// <param name="now"></param>
        public void UpdateProfitLoss(TPosition position, Level1Quote level1Quote, double currencyFactor, DateTime now)
        {
            position.LastChangeDateTime = now;
            position.QuotePrice = level1Quote.LastPrice;
            // The position is valued as if it were closed at the quote price, by passing the
            // negated position quantity.
            var openProfitLoss = this.CalculateProfitLoss(position, level1Quote.LastPrice, -position.Quantity, .0, currencyFactor);
            position.OpenProfitLoss = openProfitLoss;
        }

        public double CalculateProfitLoss(Position position, double price, int quantity, double commission, double currencyFactor)
        {
            // The quantity is the closing fill's, signed against the position; for a long position this is
            // (price - average) × |quantity| × currencyFactor - commission. For example, (105 - 100) × 10 × 1 - 2 = 48,
            // rounded to Manager.DefaultDecimals.
            var profitLoss = Math.Round((position.OriginType == PositionType.Short ? position.Price - price : price - position.Price) * Math.Abs(quantity) * currencyFactor - commission, Manager.DefaultDecimals);
            return (profitLoss);
        }
        #endregion //Methods
    }
}
