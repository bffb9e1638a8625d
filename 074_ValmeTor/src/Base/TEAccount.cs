/*
 * Wraps a platform account for a strategy and answers questions about it. These cover whether it
 * is real and valid; its open trades; invested amount, buying power and cash value, overall or per
 * position type or trade direction; and its name, currency and FA profiles. The constructor
 * assigns none of the fields, and SetAccount does not either, so InnerAccount returns null. Other
 * members return fixed results: true for the two checks, zero for amounts, counts and the currency
 * factor, null for names and trades, an empty list for FAProfiles and the enum default for
 * Currency.
 */
using System.Collections.Generic;
using ValbeZa.API;
using ValbeZa.Plugins;
using System.Xml.Serialization;
using ValbeZa.Plugins.TypeConverters;
using ValbeZa.Helper;
using System.Runtime.CompilerServices;


namespace ValmeTor.Base
{
	public  class TEAccount
	{
		/// <summary>
		/// Being readonly, _strategy and _propertyPrefix can only be set in the constructor, which
		/// leaves them null.
		/// </summary>
		private readonly IStrategy _strategy;
        private IAccount _acc;
		private readonly string _propertyPrefix;
        /// <summary>
        /// Public and readonly but not assigned in the constructor, so it keeps its type's default
        /// value.
        /// </summary>
        public readonly AccountConnection AccountConnection;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TEAccount(IStrategy strategy, IAccount acc)
        {
           

		}
		public IAccount InnerAccount
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return _acc;
			}
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsRealAccount()
		{
            return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsValid()
		{
            return true;
		}

		/// <summary>
		/// Returns null, not an empty sequence, so a foreach over the result throws
		/// NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<ITradingTrade> GetOpenedTrades()
		{

			return null;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAccount(IAccount acc)
		{
			

		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetInvestedAmountOnPositionType(PositionType positionType)
		{

			return 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetTradesCountOnPositionType(PositionType positionType)
		{

			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetBuyingPowerOnTradeDirection(TradeDirection tradeDirection)
		{

			return 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetCashValueOnTradeDirection(TradeDirection tradeDirection)
		{
			return 0;
		}
		/// <summary>
		/// Private helper taking a direction and a value; returns 0 for any input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		double GetValueOnTradeDirection(TradeDirection tradeDirection, double value)
		{
			return 0;
		}

		#region Properties
		
		public double InvestedAmount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {

                double investedAmount = 0;
                return investedAmount;

            }
			
		}
		
		public double BuyingPower
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return 0;
			}
		}
		
		public double BuyingPower2Invest
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {

			
                double bp = 0;
                return bp;

            }
			
		}
		
		public double CashValue2Invest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {

			
                double openValue =0;


				return openValue;
			
            }
			
		}

		/// <summary>
		/// Returns 0 for any amount, negative or zero included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private double CalculateAmount2Invest(double amount)
        {
		
			return 0;
		}
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return null;
			}
			
		}
		
		public string FAProfile
		{
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return null;
			}
			
		}

		#region FAProfiles
		
		/// <summary>
		/// Builds a new empty list on every read, so each caller gets its own instance and adding
		/// to it changes nothing here.
		/// </summary>
		public IEnumerable<string> FAProfiles
		{
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {

                List<string> fAProfiles = new List<string>();
                return fAProfiles;

            }
			
		}
		#endregion
		
		
		public double CashValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}
		
		public Currencies Currency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return default(Currencies);

			}
		}
		/// <summary>
		/// Returns 0 for every currency, including the one Currency reports.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetCurrencyFactor(Currencies currency)
        {
		
			return 0;
		}
        #endregion
    }
}
