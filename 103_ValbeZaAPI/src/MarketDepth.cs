using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Single entry of the market depth of a given instrument
    /// </summary>
    public class MarketDepthItem
    {
        /// <summary>
        /// The constructor is internal, so plugin code cannot create items itself. Every property
        /// returns null or 0 regardless of the update passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MarketDepthItem(DatafeedLevel2Update update) {}
		
		/// <summary>
        /// Gets the name of the market maker
        /// </summary>
		/// <value>The market maker.</value>
        public string MarketMaker { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

        /// <summary>
        /// Gets the proposed purchase/selling price per share.
        /// </summary>
        /// <value>The price.</value>
        public double Price { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } }

        /// <summary>
        /// Gets the requested volume. This may vary if more shares are being offered (but at a higher price) or not.
        /// </summary>
        /// <value>The volume.</value>
        public int Volume { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } }
    }

    /// <summary>
    /// Market Depth object containing the Level2 information for a given instrument
    /// </summary>
    public class MarketDepth
    {
        /// <summary>
        /// The constructor never assigns these collections, and Ask and Bid below return null.
        /// Callers must check for null before they enumerate either side.
        /// </summary>
        private readonly ATSimpleCollection<MarketDepthItem> mAsk;
        private readonly ATSimpleCollection<MarketDepthItem> mBid;

        /// <summary>
        /// The constructor is internal, so a MarketDepth can only be created inside this assembly.
        /// The mms argument is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MarketDepth(MarketMakers mms) {}

        /// <summary>
        /// Gets the asking side of the market depth
        /// </summary>
        /// <value>The market depth for the ask orders</value>
        public IATSimpleCollection<MarketDepthItem> Ask =>
            null;

        /// <summary>
        /// Gets the bidding side of the market depth
        /// </summary>
        /// <value>The market depth for the bid orders</value>
        public IATSimpleCollection<MarketDepthItem> Bid =>
            null;
    }
}
