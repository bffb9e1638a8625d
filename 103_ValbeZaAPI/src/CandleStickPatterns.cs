namespace ValbeZa.API
{
    /// <summary>
    /// The candlestick patterns the pattern indicator can look for.
    /// </summary>
    public enum CandleStickPatterns
    {
        BearishEngulfing,
        BearishHarami,
        BullishEngulfing,
        BullishHarami,
        DarkCloudCover,
        Doji,
        EveningStar,
        GreenHammer,
        Hammer,
        HangingMan,
        InvertedHammer,
        MorningStar,
        RedInvertedHammer,
        ReversalBarLong,
        ReversalBarShort,
        ShootingStar,
        ThreeBlackCrows,
        ThreeWhiteSoldiers,
        UpsideGapTwoCrows,
        UpsideTasukiGap
    }
}
