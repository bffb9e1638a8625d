/*
 * Declares the public contracts of the MdsApi namespace: two read-only iterator interfaces, one
 * internal typed-value accessor, and a set of enums with explicit integer values. The iterator
 * interfaces each pair a current-item getter with a boolean Fetch and otherwise share nothing.
 * IValue pairs a FieldType tag with one accessor per value shape, so the tag and the accessors are
 * meant to be read together. The FID enum is the large field-identifier table that the other enums
 * sit beside. Every enum member has a written value, so reordering lines never changes a number.
 */
using System;

namespace MdsApi
{
	/// <summary>
	/// Exposes a current IMessageItem plus a boolean Fetch. Value has only a getter, so callers
	/// cannot swap the item through this interface. It has the same shape as IMessageFolderIterator
	/// but is a separate type, so neither can be passed where the other is expected.
	/// </summary>
	public interface IMessageItemIterator
	{
		/// <summary>
		/// Getter only; the interface places no rule on what Value returns before a Fetch call or
		/// after Fetch has returned false.
		/// </summary>
		IMessageItem Value { get; }

		/// <summary>
		/// Returns a bool and takes no arguments, so any reason for a false result is not carried
		/// through this signature.
		/// </summary>
		bool Fetch();
	}
	
	/// <summary>
	/// Mirrors IMessageItemIterator for IMessageFolder values: a read-only Value and a boolean
	/// Fetch.
	/// </summary>
	public interface IMessageFolderIterator
	{
		IMessageFolder Value { get; }
		
		/// <summary>
		/// Same signature as the item iterator's Fetch; with no shared base interface, generic code
		/// cannot treat the two iterators alike.
		/// </summary>
		bool Fetch();
	}

	/// <summary>
	/// Internal, so it is visible only inside this assembly; by C# accessibility rules no public
	/// member may take or return an IValue, which keeps it out of the public surface that the
	/// iterator interfaces and enums form.
	/// </summary>
	internal interface IValue
	{
		/// <summary>
		/// Reports which FieldType the value holds, which is the tag a caller checks before picking
		/// one of the As accessors below.
		/// </summary>
		FieldType Type { get; }

		/// <summary>
		/// Plain int with no unit stated in this interface.
		/// </summary>
		int Size { get; }

		/// <summary>
		/// The As accessors cover boolean, 32- and 64-bit integers, string, blob, double, float,
		/// date, time, date-time and decimal. FieldType also lists Flag, Char and Int16, which have
		/// no same-named accessor here.
		/// </summary>
		bool AsBoolean();
		int AsInteger();
		/// <summary>
		/// Separate from AsInteger so that 64-bit content has its own int64 return type.
		/// </summary>
		long AsInt64();
		
		string AsString();
		/// <summary>
		/// Returns a byte array, the only accessor that hands back a reference to mutable data.
		/// </summary>
		byte[] AsBlob();

		double AsDouble();
		float AsFloat();

		/// <summary>
		/// Date, time and date-time each come back as their own struct type instead of
		/// System.DateTime.
		/// </summary>
		DateStruct AsDate();
		TimeStruct AsTime();
		DateTimeStruct AsDateTime();
		/// <summary>
		/// FieldType lists three decimal widths (Decimal16, Decimal32, Decimal64), while this
		/// interface offers this single accessor returning DecimalStruct.
		/// </summary>
		DecimalStruct AsDecimal();
		/// <summary>
		/// A boolean check kept apart from Type, so an undefined state can be tested without
		/// reading any typed value.
		/// </summary>
		bool IsUndefined();
	}
	
	/// <summary>
	/// Has no member equal to zero, so default(HistoryCompression) or an uninitialised field holds
	/// 0, which matches no named member and fails Enum.IsDefined.
	/// </summary>
	public enum HistoryCompression
	{
		/// <summary>
		/// Values run 1 to 3 with no gaps, so a range check of 1..3 matches exactly the defined
		/// members.
		/// </summary>
		Tick = 0x00000001,
		Intraday = 0x00000002,
		Interday = 0x00000003,
	}

	/// <summary>
	/// Like HistoryCompression, it starts at 1, so the zero default is not a named member.
	/// </summary>
	public enum InterdayCompression
	{
		Daily = 0x00000001,      /**< Compression ratio 1 day */
		Weekly = 0x00000002,     /**< Compression ratio 1 week */
		Monthly = 0x00000003,    /**< Compression ratio 1 month */
	}

	/// <summary>
	/// The values are 1 to 5 with no zero member, so an unset field of this type is 0 and names
	/// none of these choices.
	/// </summary>
	public enum FieldNamesToSearch
	{
		Name = 1,
		Ticker = 2,
		LocalExchangeID = 3,
		ISIN = 4,
		/// <summary>
		/// Five members, values 1 to 5, contiguous.
		/// </summary>
		UniqueSymbolName = 5
	}
	
	/// <summary>
	/// Field identifier table. Values rise mostly by one but have holes, for example nothing at
	/// 0x19, 0x1B or 0x1D, so casting an arbitrary integer to FID can give an unnamed value that
	/// Enum.IsDefined rejects. Several members share names with types (FieldType, DateTime, Size,
	/// FID), so code that uses both should qualify, e.g. FID.FieldType against the FieldType enum.
	/// </summary>
	public enum FID
	{
		//data fields
		Unknown = 0x00000000,
		MessageType = 0x00000001,
		RequestID = 0x00000002,
		Continue = 0x00000003,
		ErrorMessage = 0x00000004,
		ErrorCode = 0x00000005,
		ExtendedErrorCode = 0x00000006,
		LoginSucceed = 0x00000007,
		LoginErrorCode = 0x00000008,
		LoginErrorMessage = 0x00000009,
		MDSVersion = 0x0000000A,
		LoginID = 0x0000000B,
		Close = 0x0000000C,
		UniqueMarketName = 0x0000000D,
		LongMarketName = 0x0000000E,
		/// <summary>
		/// The numbering jumps here from 0x0E to 0x14, leaving 0x0F through 0x13 without a name.
		/// </summary>
		DisplayRootSymbolName = 0x00000014,
		DateTime = 0x00000015,
		Volatility = 0x00000016,
		BidClose = 0x00000017,
		AskClose = 0x00000018,
		Bid = 0x0000001A,
		Ask = 0x0000001C,
		Date = 0x0000001E,
		Size = 0x0000001F,
		Price = 0x00000020,
		Source = 0x00000021,
		FieldType = 0x00000022,
		/// <summary>
		/// Jumps from 0x22 to 0x26; 0x23 to 0x25 are unnamed.
		/// </summary>
		Count = 0x00000026,
		RollingForwardOffset = 0x00000027,
		RollingForwardSymbol = 0x00000028,
		Description = 0x00000029,
		Reason = 0x0000002A,
		ReasonCode = 0x0000002B,
		EjectedAddress = 0x0000002C,
		EjectorAddress = 0x0000002D,
		PermissionMask = 0x0000002E,
		LanguageName = 0x0000002F,
		LanguageID = 0x00000030,
		CategoryName = 0x00000031,
		SourceID = 0x00000032,
		CategoryID = 0x00000033,
		ArticleID = 0x00000034,
		SourceName = 0x00000035,
		Headline = 0x00000036,
		ArticleText = 0x00000037,
		FileName = 0x00000038,
		Version = 0x00000039,
		Content = 0x0000003A,
		FIDInternalName = 0x0000003B,
		FIDShortName = 0x0000003C,
		FIDFullName = 0x0000003D,
		FIDDescription = 0x0000003E,
		FIDDDEAcronym = 0x0000003F,
		FIDAPIName = 0x00000040,
		FIDAPIID = 0x00000041,
		ServerID = 0x00000042,
		ServerName = 0x00000043,
		ServerType = 0x00000044,
		ServerState = 0x00000045,
		ServerAddress = 0x00000046,
		ActiveServer = 0x00000047,
		LastSwitchedReason = 0x00000048,
		SessionCounter = 0x00000049,
		EnableUser = 0x0000004A,
		SymbolFlag = 0x0000004B,
		RootSymbolTicker = 0x0000004C,
		RootSymbolLongName = 0x0000004D,
		MarketID = 0x0000004E,
		BaseDelay = 0x0000004F,
		DatafeedSpecificData = 0x00000050,
		DecimalPosition = 0x00000051,
		StoreLikeThisRootSymbol = 0x00000052,
		DatafeedID = 0x00000053,
		TimeZoneID = 0x00000054,
		/// <summary>
		/// Shares its name with the Value property of the iterator interfaces, but it is only an
		/// integer constant and has no link to them.
		/// </summary>
		Value = 0x00000055,
		SpreadInfo = 0x00000056,
		UserMode = 0x00000057,
		ValidFrom = 0x00000058,
		ValidTo = 0x00000059,
		Bitmask = 0x0000005A,
		QuickbarFilename = 0x0000005B,
		SubscriptionLimit = 0x0000005C,
		Enabled = 0x0000005D,
		FromMultipleMachines = 0x0000005E,
		ConcurrentSessionCount = 0x0000005F,
		CustomerID = 0x00000060,
		RestrictionType = 0x00000061,
		Limit = 0x00000062,
		AccountType = 0x00000063,
		GroupID = 0x00000064,
		TLVItem = 0x00000065,
		LimitedNumberOfUpdates = 0x00000066,
		NextNonRTDemoNotBefore = 0x00000067,
		NextRTDemoNotBefore = 0x00000068,
		LastHWCheck = 0x00000069,
		DateTimeBlocked = 0x0000006A,
		BlockedReasonCode = 0x0000006B,
		DemoUserWithSameHW = 0x0000006C,
		UniqueGroupName = 0x0000006D,
		WindowsLangID = 0x0000006E,
		CopyFromLanguageID = 0x0000006F,
		/// <summary>
		/// A member named like its own enum; outside the enum it is written FID.FID.
		/// </summary>
		FID = 0x00000070,
		FIDTypeID = 0x00000071,
		FIDFormatID = 0x00000072,
		FIDAlignmentID = 0x00000073,
		AutoSort = 0x00000074,
		FIDAvailability = 0x00000075,
		FIDBehaviour = 0x00000076,
		HighlightAvailable = 0x00000077,
		HighlightMode = 0x00000078,
		HighlightBasisFID = 0x00000079,
		HasTimeSeries = 0x0000007A,
		FIDSymbol = 0x0000007B,
		HolidayID = 0x0000007C,
		HolidayDate = 0x0000007D,
		TradingSessionID = 0x0000007E,
		TradingSessionOpen = 0x0000007F,
		TradingSessionClose = 0x00000080,
		DaysOfWeek = 0x00000081,
		ExceptionDate = 0x00000082,
		DelayTypeID = 0x00000083,
		MarketDescriptiveName = 0x00000084,
		GroupOfRSID = 0x00000085,
		GroupOfRSName = 0x00000086,
		DatafeedDll = 0x00000087,
		MakeBackupActive = 0x00000088,
		AutoSwitchToPrimary = 0x00000089,
		DeviceID = 0x0000008A,
		NewsAction = 0x0000008B,
		NewsSourceMask = 0x0000008C,
		NewsPackageMask = 0x0000008D,
		NewsPackageMask2 = 0x0000008E,
		NewsBranchMask = 0x0000008F,
		NewsCategoryMask = 0x00000090,
		NewsMarketSegmentMask = 0x00000091,
		NewsRealTimeMask = 0x00000092,
		NewsLanguageMask = 0x00000093,
		ArticleISINs = 0x00000094,
		Level = 0x00000095,
		ToneFlag = 0x00000096,
		LastLoginCheckRequest = 0x00000097,
		NewsEnteredTT = 0x00000098,
		NewsEnteredSQL = 0x00000099,
		NewsEnteredNewsServer = 0x0000009A,
		/// <summary>
		/// 0x9B (155) ends the low block; the next member jumps to 0x1F3 (499), so 156 through 498
		/// have no name.
		/// </summary>
		NewsSentToClient = 0x0000009B,
		/// <summary>
		/// Distinct from Unknown: Unknown is 0 and Undefined is 0x1F3, so a test for one never
		/// matches the other.
		/// </summary>
		Undefined = 0x000001F3,
		/// <summary>
		/// Opens the block that starts at 0x1F4 (500) and runs to 0x3CD (973), with holes at 0x208
		/// and 0x24C.
		/// </summary>
		LastTrade = 0x000001F4,
		Open = 0x000001F5,
		High = 0x000001F6,
		Low = 0x000001F7,
		PreviousClose = 0x000001F8,
		PreviousOpen = 0x000001F9,
		PreviousHigh = 0x000001FA,
		PreviousLow = 0x000001FB,
		BestBid = 0x000001FC,
		BidOpen = 0x000001FD,
		BidHigh = 0x000001FE,
		BidLow = 0x000001FF,
		BestAsk = 0x00000200,
		AskOpen = 0x00000201,
		AskHigh = 0x00000202,
		AskLow = 0x00000203,
		Change = 0x00000204,
		UniqueSymbolName = 0x00000205,
		UniqueRootSymbolName = 0x00000206,
		Ticker = 0x00000207,
		/// <summary>
		/// 0x208 is skipped; Ticker is 0x207 and this member is 0x209.
		/// </summary>
		DisplaySymbolName = 0x00000209,
		Volume = 0x0000020A,
		TotalVolume = 0x0000020B,
		BidSize = 0x0000020C,
		AskSize = 0x0000020D,
		PreviousTotalVolume = 0x0000020E,
		PreviousDate = 0x0000020F,
		LastTradeDateTime = 0x00000210,
		BestBidDateTime = 0x00000211,
		BestAskDateTime = 0x00000212,
		SymbolType = 0x00000213,
		NetChange = 0x00000214,
		ValueType = 0x00000215,
		NumberOfTicks = 0x00000216,
		SymbolDelay = 0x00000217,
		ExchangeGmtOffset = 0x00000218,
		TickID = 0x00000219,
		BestBidTickID = 0x0000021A,
		BestAskTickID = 0x0000021B,
		Exchange = 0x0000021C,
		DatafeedName = 0x0000021D,
		ExpirationYear = 0x0000021E,
		ExpirationMonth = 0x0000021F,
		SymbolID = 0x00000220,
		AllowedSymbolDelays = 0x00000221,
		OpenInterest = 0x00000222,
		SettlementPrice = 0x00000223,
		Contributor = 0x00000224,
		StrikePrice = 0x00000225,
		Decimals = 0x00000226,
		Rollover = 0x00000227,
		MarketDepthMaxDepth = 0x00000228,
		MarketDepthBidPrices = 0x00000229,
		MarketDepthBidVolumes = 0x0000022A,
		MarketDepthBidTimes = 0x0000022B,
		MarketDepthBidSources = 0x0000022C,
		MarketDepthAskPrices = 0x0000022D,
		MarketDepthAskVolumes = 0x0000022E,
		MarketDepthAskTimes = 0x0000022F,
		MarketDepthAskSources = 0x00000230,
		ISIN = 0x00000231,
		WPKNR = 0x00000232,
		NetChangeToday = 0x00000233,
		NetChangeTradingSession = 0x00000234,
		TickAction = 0x00000235,
		ChangePercentage = 0x00000236,
		NetChangePercentage = 0x00000237,
		NetChangePercentageToday = 0x00000238,
		NetChangePercentageTradingSession = 0x00000239,
		PreviousNetChange = 0x0000023A,
		Previous2Date = 0x0000023B,
		Previous2Open = 0x0000023C,
		Previous2High = 0x0000023D,
		Previous2Low = 0x0000023E,
		Previous2Close = 0x0000023F,
		Previous2TotalVolume = 0x00000240,
		TradingSessionStatus = 0x00000241,
		LocalExchangeID = 0x00000242,
		LocalExchangeIDType = 0x00000243,
		TimeZone = 0x00000244,
		ReloadData = 0x00000245,
		TradingSessionBegin = 0x00000246,
		TradingSessionEnd = 0x00000247,
		TradingSessionDaysInWeek = 0x00000248,
		Currency = 0x00000249,
		HolidayList = 0x0000024A,
		ExpirationDateTime = 0x0000024B,
		/// <summary>
		/// 0x24C is skipped between ExpirationDateTime (0x24B) and this member (0x24D).
		/// </summary>
		IndicativePrice = 0x0000024D,
		OptionStyle = 0x0000024E,
		ContractSize = 0x0000024F,
		TotalTurnover = 0x00000250,
		Supplement = 0x00000251,
		UnderlyingSymbolISIN = 0x00000252,
		HasMarketDepth = 0x00000253,
		ListofUnderlineRelatedTypes = 0x00000254,
		HasProfileData = 0x00000255,
		MarketSegment = 0x00000256,
		TradeSegment = 0x00000257,
		ExchangeISOCode = 0x00000258,
		OnlineStatus = 0x00000259,
		DateOfStatusChange = 0x0000025A,
		LongSymbolName = 0x0000025B,
		UpdateMode = 0x0000025C,
		RootSymbolFlag = 0x0000025D,
		BidSupplement = 0x0000025E,
		AskSupplement = 0x0000025F,
		DataFeedConnectionStatus = 0x00000260,
		TickTrend = 0x00000261,
		ExchType = 0x00000262,
		PreviousNetChangePercent = 0x00000263,
		SendAllUpdates = 0x00000264,
		SymbolOnlineOnTick = 0x00000265,
		ErrorDetectionID = 0x00000266,
		AuctionSurplusIndicator = 0x00000267,
		SurplusQuantity = 0x00000268,
		IndicativeQuantity = 0x00000269,
		SubscriptionOK = 0x0000026A,
		PriceFixing = 0x0000026B,
		PriceFixingDate = 0x0000026C,
		RootSymbolID = 0x0000026D,
		MarketPhase = 0x0000026E,
		Kursblatt = 0x0000026F,
		IndicativeTickID = 0x00000270,
		MarketDepthAskCounts = 0x00000271,
		MarketDepthBidCounts = 0x00000272,
		PreviousNumberOfTicks = 0x00000273,
		Previous2NumberOfTicks = 0x00000274,
		PreviousAskLast = 0x00000275,
		Previous2AskLast = 0x00000276,
		PreviousBidLast = 0x00000277,
		Previous2BidLast = 0x00000278,
		PreviousAskLastDateTime = 0x00000279,
		Previous2AskLastDateTime = 0x0000027A,
		PreviousBidLastDateTime = 0x0000027B,
		Previous2BidLastDateTime = 0x0000027C,
		TestDynamicFid = 0x0000027D,
		/// <summary>
		/// Leg1 to Leg4 take four consecutive values, 0x27E to 0x281, so a leg index n (1..4) maps
		/// to Leg1 plus n minus 1; for n = 3 that is 0x27E + 2 = 0x280, Leg3.
		/// </summary>
		Leg1 = 0x0000027E,
		Leg2 = 0x0000027F,
		Leg3 = 0x00000280,
		Leg4 = 0x00000281,
		LastManualUpdateTicks = 0x00000282,
		LastManualUpdateDaily = 0x00000283,
		LotSize = 0x00000284,
		VWAP = 0x00000285,
		VWAPMorning = 0x00000286,
		VWAPAfternoon = 0x00000287,
		TradedAmount = 0x00000288,
		TradedAmountUnit = 0x00000289,
        VolumeAM                                                   = 0x0000028A,
		OfficialClose = 0x0000028B,
		OfficialCloseDate = 0x0000028C,
		YearlyHigh = 0x0000028D,
		YearlyHighDate = 0x0000028E,
		YearlyLow = 0x0000028F,
		YearlyLowDate = 0x00000290,
		OpenInterestNetChange = 0x00000291,
		AMOpen = 0x00000292,
		AMOpenDateTime = 0x00000293,
		AMHigh = 0x00000294,
		AMHighDateTime = 0x00000295,
		AMLow = 0x00000296,
		AMLowDateTime = 0x00000297,
		PMOpen = 0x00000298,
		PMOpenDateTime = 0x00000299,
		PMHigh = 0x0000029A,
		PMHighDateTime = 0x0000029B,
		PMLow = 0x0000029C,
		PMLowDateTime = 0x0000029D,
		TradeUnit = 0x0000029E,
		DefaultExchangeID = 0x0000029F,
		/// <summary>
		/// Last1 to Last5 repeat in steps of three (price, volume, date-time), so member k of trade
		/// n is 0x2A0 + 3·(n−1) + k; for trade 4 volume (k = 1) that is 0x2A0 + 9 + 1 = 0x2AA,
		/// Last4Volume.
		/// </summary>
		Last1 = 0x000002A0,
		Last1Volume = 0x000002A1,
		Last1DateTime = 0x000002A2,
		Last2 = 0x000002A3,
		Last2Volume = 0x000002A4,
		Last2DateTime = 0x000002A5,
		Last3 = 0x000002A6,
		Last3Volume = 0x000002A7,
		Last3DateTime = 0x000002A8,
		Last4 = 0x000002A9,
		Last4Volume = 0x000002AA,
		Last4DateTime = 0x000002AB,
		Last5 = 0x000002AC,
		Last5Volume = 0x000002AD,
		Last5DateTime = 0x000002AE,
		/// <summary>
		/// LastChange1 to LastChange5 follow the same stride of three from 0x2AF; for change 2
		/// date-time, 0x2AF + 3 + 2 = 0x2B4, LastChangeDateTime2.
		/// </summary>
		LastChange1 = 0x000002AF,
		LastChangeVolume1 = 0x000002B0,
		LastChangeDateTime1 = 0x000002B1,
		LastChange2 = 0x000002B2,
		LastChangeVolume2 = 0x000002B3,
		LastChangeDateTime2 = 0x000002B4,
		LastChange3 = 0x000002B5,
		LastChangeVolume3 = 0x000002B6,
		LastChangeDateTime3 = 0x000002B7,
		LastChange4 = 0x000002B8,
		LastChangeVolume4 = 0x000002B9,
		LastChangeDateTime4 = 0x000002BA,
		LastChange5 = 0x000002BB,
		LastChangeVolume5 = 0x000002BC,
		LastChangeDateTime5 = 0x000002BD,
		MarketDepthBidToneflags = 0x000002BE,
		MarketDepthAskToneflags = 0x000002BF,
		SumBid = 0x000002C0,
		SumAsk = 0x000002C1,
		TickSize = 0x000002C2,
		ProductID = 0x000002C3,
		DataQuality = 0x000002C4,
		CombinedFrom = 0x000002C5,
		MOIIndicator = 0x000002C6,
		VIIndicator = 0x000002C7,
		ValidationPrice = 0x000002C8,
		LastTickTimestampDS = 0x000002C9,
		LastTickTimestampSS = 0x000002CA,
		StoringServer = 0x000002CB,
		UseDatafeedDayBreak = 0x000002CC,
		UseDatafeedDayBreakRootSymbol = 0x000002CD,
		LastDatafeedDayBreak = 0x000002CE,
		PrevDatafeedDayBreak = 0x000002CF,
		Prev2DatafeedDayBreak = 0x000002D0,
		DayBreak = 0x000002D1,
		UsePrevCalendarDay = 0x000002D2,
		UsePrevCalendarDayRootSymbol = 0x000002D3,
		BestBidNotNull = 0x000002D4,
		BestBidDateTimeNotNull = 0x000002D5,
		BidSizeNotNull = 0x000002D6,
		BidSupplementNotNull = 0x000002D7,
		BestAskNotNull = 0x000002D8,
		BestAskDateTimeNotNull = 0x000002D9,
		AskSizeNotNull = 0x000002DA,
		AskSupplementNotNull = 0x000002DB,
		TickTimestampHotLink = 0x000002DC,
		DayBreakRS = 0x000002DD,
		AggressorSide = 0x000002DE,
		PriceAddendum = 0x000002DF,
		NumberOfBuyOrders = 0x000002E0,
		NumberOfLegs = 0x000002E1,
		NumberOfSellOrders = 0x000002E2,
		ExercisePriceDecimals = 0x000002E3,
		LEPOIndicator = 0x000002E4,
		ProductDisplayDecimals = 0x000002E5,
		LastTradeIndicator = 0x000002E6,
		PHDailyDataDateTime = 0x000002E7,
		TtDCOnTradingDaysOnly = 0x000002E8,
		SessionDate = 0x000002E9,
		AveragePrice = 0x000002EA,
		AveragePriceDateTime = 0x000002EB,
		AveragePriceChange = 0x000002EC,
		AveragePriceChangePerc = 0x000002ED,
		AveragePriceNetChange = 0x000002EE,
		AveragePriceNetChangePerc = 0x000002EF,
		AveragePriceNetChangeToday = 0x000002F0,
		AveragePriceNetChangeTodayPerc = 0x000002F1,
		AveragePriceNetChangeTS = 0x000002F2,
		AveragePriceNetChangeTSPerc = 0x000002F3,
		AveragePricePrev = 0x000002F4,
		AveragePricePrevDateTime = 0x000002F5,
		AveragePriceNetChangePrev = 0x000002F6,
		AveragePriceNetChangePrevPerc = 0x000002F7,
		AveragePricePrev2 = 0x000002F8,
		AveragePricePrev2DateTime = 0x000002F9,
		FinancialStatus = 0x000002FA,
		NrBlockvolume = 0x000002FB,
		NrBlockTrades = 0x000002FC,
		TopFlopSymbolID = 0x000002FD,
		TopFlopFrameNr = 0x000002FE,
		NetChangeSettle = 0x000002FF,
		NetChangeSettlePerc = 0x00000300,
		PrevNetChangeSettle = 0x00000301,
		PrevNetChangeSettlePerc = 0x00000302,
		SettleDate = 0x00000303,
		SettlePricePrev = 0x00000304,
		SettleDatePrev = 0x00000305,
		ExchangeRateUnit = 0x00000306,
		PutCallRatio = 0x00000307,
		UnderlyingSegment = 0x00000308,
		UnderlyingCategory = 0x00000309,
		UnderlyingSubCategory = 0x0000030A,
		ContractSizeQuantity = 0x0000030B,
		ContractSizeUnit = 0x0000030C,
		PriceQuoteDenominator = 0x0000030D,
		MinimumTickSize = 0x0000030E,
		TickValue = 0x0000030F,
		PointValue = 0x00000310,
		DailyPriceLimit = 0x00000311,
		TradingHours = 0x00000312,
		SettlementType = 0x00000313,
		ContractMonths = 0x00000314,
		Remark = 0x00000315,
		MIC = 0x00000316,
		FlatQuotation = 0x00000317,
		GroupCode = 0x00000318,
		PreviousTotalTurnover = 0x00000319,
		Previous2TotalTurnover = 0x0000031A,
		MarketModel = 0x0000031B,
		/// <summary>
		/// The Incremental market depth members take 0x31C to 0x329. Their order differs from the
		/// plain MarketDepth members, so no fixed offset maps one family onto the other; for
		/// example, MarketDepthAskCounts (0x271) comes before MarketDepthBidCounts (0x272), while
		/// IncrementalMarketDepthAskCounts (0x324) also comes before the bid counts but sits right
		/// after the ask sources.
		/// </summary>
		IncrementalMarketDepthBidPrices = 0x0000031C,
		IncrementalMarketDepthBidVolumes = 0x0000031D,
		IncrementalMarketDepthBidTimes = 0x0000031E,
		IncrementalMarketDepthBidSources = 0x0000031F,
		IncrementalMarketDepthAskPrices = 0x00000320,
		IncrementalMarketDepthAskVolumes = 0x00000321,
		IncrementalMarketDepthAskTimes = 0x00000322,
		IncrementalMarketDepthAskSources = 0x00000323,
		IncrementalMarketDepthAskCounts = 0x00000324,
		IncrementalMarketDepthBidCounts = 0x00000325,
		IncrementalMarketDepthBidToneflags = 0x00000326,
		IncrementalMarketDepthAskToneflags = 0x00000327,
		IncrementalMarketDepthBidLevel = 0x00000328,
		IncrementalMarketDepthAskLevel = 0x00000329,
		TradingSessionOffsetTradeBefore = 0x0000032A,
		TradingSessionOffsetTradeAfter = 0x0000032B,
		TradingSessionOffsetBidAskBefore = 0x0000032C,
		TradingSessionOffsetBidAskAfter = 0x0000032D,
		BrokerID = 0x0000032E,
		OptionVersionNumber = 0x0000032F,
		OpenInterestDateTime = 0x00000330,
		ChainPairSymbols = 0x00000331,
		ChainSymbolIDNTS = 0x00000332,
		ChainType = 0x00000333,
		RankedFID = 0x00000334,
		ChainIsRanked = 0x00000335,
		ChainIncrSymbolIDNTS = 0x00000336,
		ChainIncrSymbolINDEX = 0x00000337,
		TextPageFormat = 0x00000338,
		TextPageFull = 0x00000339,
		TextPageUpdateRow = 0x0000033A,
		TextPageUpdateCol = 0x0000033B,
		TextPageUpdate = 0x0000033C,
		TextPageNext = 0x0000033D,
		TextPagePrevious = 0x0000033E,
		TickTradeChangeRange = 0x0000033F,
		DailyChangeRange = 0x00000340,
		IntradayTradeChangeRange = 0x00000341,
		IndicativePriceDateTime = 0x00000342,
		BuyStrength = 0x00000343,
		SellStrength = 0x00000344,
		TextPageDateTime = 0x00000345,
		UpVolume = 0x00000346,
		DownVolume = 0x00000347,
		UnchangeVolume = 0x00000348,
		OneMonthPercentageChange = 0x00000349,
		ThreeMonthsPercentageChange = 0x0000034A,
		AllInPremium = 0x0000034B,
		PercentageChangeOneWeek = 0x0000034C,
		SETIndexImpact = 0x0000034D,
		PercentOfSETMarketCapitalization = 0x0000034E,
		PercentOfSET50MarketCapitalization = 0x0000034F,
		LifeHigh = 0x00000350,
		LifeLow = 0x00000351,
		Dividend = 0x00000352,
		PriceEarningRatio = 0x00000353,
		DividendYield = 0x00000354,
		BookValue = 0x00000355,
		EarningPerShare = 0x00000356,
		PricePerBookValue = 0x00000357,
		EffectiveGearingRatio = 0x00000358,
		Delta = 0x00000359,
		ConversionRatio = 0x0000035A,
		ImpliedVolatility = 0x0000035B,
		CouponRate = 0x0000035C,
		FaceValue = 0x0000035D,
		AccruedInterest = 0x0000035E,
		OutstandingShare = 0x0000035F,
		MarketCapitalization = 0x00000360,
		CreditRating = 0x00000361,
		TheoreticalValue = 0x00000362,
		ListingDate = 0x00000363,
		LifeHighDate = 0x00000364,
		LifeLowDate = 0x00000365,
		MaturityDate = 0x00000366,
		ExDate = 0x00000367,
		ClosingTime1 = 0x00000368,
		ClosingTime2 = 0x00000369,
		ClosingTime3 = 0x0000036A,
		FairValue = 0x0000036B,
		FairBasis = 0x0000036C,
		ImpliedRate = 0x0000036D,
		FundRate = 0x0000036E,
		OpenPrice2 = 0x0000036F,
		IntrinsicValue = 0x00000370,
		SpreadValue = 0x00000371,
		OpenPrice3 = 0x00000372,
		Deal = 0x00000373,
		DaysToDelivery = 0x00000374,
		SettlementDate = 0x00000375,
		GapPrice = 0x00000376,
		Moneyness = 0x00000377,
		DividendPeriod = 0x00000378,
		AverageBuyPrice = 0x00000379,
		AverageSellPrice = 0x0000037A,
		MoneyInOut = 0x0000037B,
		BuyVolume = 0x0000037C,
		SellVolume = 0x0000037D,
		ImpliedVolatilityChangePercentage = 0x0000037E,
		HistoricalVolatilityPercentage = 0x0000037F,
		TimeSensitivity = 0x00000380,
		TimeSensitivityPerc = 0x00000381,
		ObrivikSyncIndexPerc = 0x00000382,
		FiveDaysSynchronizedIndex = 0x00000383,
		TheoreticalPercentageChange = 0x00000384,
		PercentageSETIndexImpact = 0x00000385,
		PercentageSET50IndexImpact = 0x00000386,
		Basis = 0x00000387,
		DerivatesMultiplier = 0x00000388,
		Ceiling = 0x00000389,
		Floor = 0x0000038A,
		CouponType = 0x0000038B,
		LastTradeDate = 0x0000038C,
		OpenStatus = 0x0000038D,
		ObrivikFlags = 0x0000038E,
		FirstTickLastDate = 0x0000038F,
		FirstTickAskDate = 0x00000390,
		FirstTickBidDate = 0x00000391,
		EstimatedSettlementPrice = 0x00000392,
		SymbolNameLocalLanguage = 0x00000393,
		SET50IndexImpact = 0x00000394,
		OpeningTime1 = 0x00000395,
		OpeningTime2 = 0x00000396,
		OpeningTime3 = 0x00000397,
        Gamma = 0x00000398,
        Rho = 0x00000399,
        Theta = 0x0000039A,
        Vega = 0x0000039B,
        UnderlyingOptionPrice = 0x0000039C,
        GearingRatio = 0x0000039D,
        TotalOpenInterest = 0x0000039E,
        UnderlyingMarketPrice = 0x0000039F,
        FirstDailyBarDate = 0x000003A0,
        LastDailyBarDate = 0x000003A1,
        TickBidChangeRange = 0x000003A2,
        TickAskChangeRange = 0x000003A3,
        IntradayBidChangeRange = 0x000003A4,
        IntradayAskChangeRange = 0x000003A5,
        BaseDelayInternal = 0x000003A6,
        UniqueSymbolNameBase = 0x000003A7,
        AllowedSymbolDelaysComplete = 0x000003A8,
        Fluctuation = 0x000003A9,
        FlagSign = 0x000003AA,
        NumOfTradingDay = 0x000003AB,
        DividendAmount = 0x000003AC,
        ImpliedVolatilityChange = 0x000003AD,
        TwoYearsHigh = 0x000003AE,
        TwoYearsLow = 0x000003AF,
        TwoYearsHighDate = 0x000003B0,
        TwoYearsLowDate = 0x000003B1,
        ThreeYearsHigh = 0x000003B2,
        ThreeYearsLow = 0x000003B3,
        ThreeYearsHighDate = 0x000003B4,
        ThreeYearsLowDate = 0x000003B5,
        MonthHigh = 0x000003B6,
        MonthLow = 0x000003B7,
        MonthHighDate = 0x000003B8,
        MonthLowDate = 0x000003B9,
        QuarterHigh = 0x000003BA,
        QuarterLow = 0x000003BB,
        QuarterHighDate = 0x000003BC,
        QuarterLowDate = 0x000003BD,
        WeekHigh = 0x000003BE,
        WeekLow = 0x000003BF,
        WeekHighDate = 0x000003C0,
        WeekLowDate = 0x000003C1,
        PercentageOfDelta = 0x000003C2,
        MidPrice = 0x000003C3,
        RecentPrice = 0x000003C4,
        BuyOrSellIndicator = 0x000003C5,
        DayOfExpiration = 0x000003C6,
        PERealTime = 0x000003C7,
        ReturnOnEquity = 0x000003C8,
        ReturnOnAssets = 0x000003C9,
        Yield = 0x000003CA,
        ChainPairSymbolsName = 0x000003CB,
        INAV = 0x000003CC,
        /// <summary>
        /// Last member of the main block at 0x3CD (973); the next value in the file jumps to
        /// 0x3FFC2 (262082).
        /// </summary>
        FastMarketInd = 0x000003CD,

        // Extension
        GenerateDailyBarIfDoesNotExist = 0x0003FFC2,
		SendOnlyNewestHeadline = 0x0003FFC3,
		GetISINsSeparately = 0x0003FFC4,
		GetArticle = 0x0003FFC5,
		TSOffsetTradeBefore = 0x0003FFC6,
		TSOffsetTradeAfter = 0x0003FFC7,
		TSOffsetBidAskBefore = 0x0003FFC8,
		TSOffsetBidAskAfter = 0x0003FFC9,
		ToDate = 0x0003FFCA,
		WeeklyBarDay = 0x0003FFCB,
		TickType = 0x0003FFCC,
        /// <summary>
        /// Listed out of numeric order: 0x3FFD4 and 0x3FFD5 come before the 0x3FFCD to 0x3FFD3
        /// group that follows. Sorting by source position therefore does not give numeric order in
        /// this part of the enum.
        /// </summary>
        SearchRestricted = 0x0003FFD4,
        Shift = 0x0003FFD5,

		/// <summary>
		/// Continues straight from TickType (0x3FFCC) at 0x3FFCD and runs through 0x3FFD3 with no
		/// holes.
		/// </summary>
		ShareBeforeSplit = 0x0003FFCD,
		ShareAfterSplit = 0x0003FFCE,
		SplitType = 0x0003FFCF,
		SplitSource = 0x0003FFD0,
		OldContractExpirationDate = 0x0003FFD1,
		NewContractExpirationDate = 0x0003FFD2,
		SServerRedirection = 0x0003FFD3, 
        
        /// <summary>
        /// Resumes numerically after Shift (0x3FFD5).
        /// </summary>
        IsLogged = 0x0003FFD6,

        UserID = 0x0003FFD7,
        AllSymbols = 0x0003FFD8,

        SearchMethod = 0x0003FFD9,
        NumOfHeaders = 0x0003FFDA,

        /// <summary>
        /// Values 0x3FFDB to 0x3FFE2 are left without a name; SelectedMonth restarts the sequence
        /// at 0x3FFE3, which then runs without gaps to 0x3FFFF.
        /// </summary>
        SelectedMonth = 0x0003FFE3,
        Period = 0x0003FFE4,
        Trigger = 0x0003FFE5, 
        Timing = 0x0003FFE6, 
        Pricing = 0x0003FFE7,   
        Accumulation = 0x0003FFE8,  
        FromDate = 0x0003FFE9,
        Confirmation = 0x0003FFEA, 
        ForwardMonth = 0x0003FFEB,  
        NumberOfDays = 0x0003FFEC,
        MonthPrior = 0x0003FFED, 
        Action = 0x0003FFEE,

        Username = 0x0003FFEF,
        Password = 0x0003FFF0,
        FieldName =  0x0003FFF1,
        SearchString = 0x0003FFF2,
        SearchType = 0x0003FFF3,
        SearchKey = 0x0003FFF4,
        SearchMarket = 0x0003FFF5,

        Delay = 0x0003FFF6,
        Compression = 0x0003FFF7,
        IntradayCompressionPeriod = 0x0003FFF8,
        InterdayCompressionPeriod = 0x0003FFF9,
        From = 0x0003FFFA,
        To = 0x0003FFFB,
        NumOfBars = 0x0003FFFC,    

        /// <summary>
        /// The three FIDGroup members take the top three values below the maximum: 0x3FFFD, 0x3FFFE
        /// and 0x3FFFF (262143).
        /// </summary>
        TradeFIDGroup = 0x0003FFFD,
        BidFIDGroup = 0x0003FFFE,
        AskFIDGroup = 0x0003FFFF,
        /// <summary>
        /// Equal to 0x40000 (262144), one above AskFIDGroup, the largest other member, so a check
        /// of value &lt; MaximumFIDValue admits every named FID and rejects this member itself.
        /// </summary>
        MaximumFIDValue = 0x00040000
    
	}

	/// <summary>
	/// Value-type tags used by IValue.Type. Flag is 0, so an unset FieldType reads as Flag, not
	/// Unknown. The values skip 0x0E–0x0F, 0x12–0x14 and 0x16–0x1F.
	/// </summary>
	public enum FieldType
	{
		Flag = 0x0000,
		Char = 0x0001,
		Boolean = 0x0002,
		Int16 = 0x0003,
		Int32 = 0x0004,
		Int64 = 0x0005,
		Float = 0x0006,
		Double = 0x0007,
		DateTime = 0x0008,
		/// <summary>
		/// DateTime, Date and Time take consecutive values 8 to 10, matching the three struct
		/// accessors AsDateTime, AsDate and AsTime on IValue.
		/// </summary>
		Date = 0x0009,
		Time = 0x000A,
		/// <summary>
		/// The three decimal widths run 0x0B to 0x0D; the string type then jumps to 0x10.
		/// </summary>
		Decimal16 = 0x000B,
		Decimal32 = 0x000C,
		Decimal64 = 0x000D,
		String = 0x0010,
		BLOB = 0x0011,
		/// <summary>
		/// Has no dedicated As accessor on IValue.
		/// </summary>
		Folder = 0x0015,
		/// <summary>
		/// Unknown is 0x20 (32), not 0, unlike the Unknown members of FID and LocalExchangeIDType.
		/// </summary>
		Unknown = 0x0020,
	}
	
	/// <summary>
	/// The only enum here with a negative member; a check such as code &gt; None treats
	/// InternalError as a non-failure, so compare with != None to catch every error code.
	/// </summary>
	public enum LoginErrorCode
	{
		InternalError = -1,
		/// <summary>
		/// Zero, and so also the default of an unset LoginErrorCode.
		/// </summary>
		None = 0x00000000,
		VersionFailed = 0x00000001,
		WrongPassword = 0x00000002,
	}
	
	/// <summary>
	/// Unknown is 0 and the other six members run 1 to 6 without gaps; the trailing comments give
	/// the region each scheme belongs to.
	/// </summary>
	public enum LocalExchangeIDType
	{
        Unknown        = 0x00000000,
        WKNAT          = 0x00000001, /* DE */
        WKN            = 0x00000002, /* DE */
        CUSIP          = 0x00000003, /* North America */
        SEDOL          = 0x00000004, /* United Kindom and Export (W-8) */
        VALOR          = 0x00000005, /* Switzerland */
        SICOVAM        = 0x00000006, /* France */
	}
	
}
