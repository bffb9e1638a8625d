/*
 * Integer-valued enumerations shared with the COM library: search criteria, a weekday filter,
 * quote field selectors, quote kinds and the stream event kinds that ExEvent takes as its first
 * argument. Every member has an explicit value because these cross the COM boundary as plain
 * integers. The numbers must match what the native side expects, and their order here does not
 * matter.
 */
namespace ObdeVioRTLib
{
    
    
    /// <summary>
    /// Values are not contiguous: 7 to 10 and 13 to 15 have no member, so looping over a numeric
    /// range or casting arbitrary integers can produce unnamed values.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tagTPRSuchKriterien
    {
        
        TPRSucheWertpapier = 0,
        
        TPRSucheWPK = 1,

        TPRSucheWertpapiername = 2,

        TPRSucheWPKObdeVio = 3,

        TPRSucheISIN = 4,

        TPRSucheEDV = 5,

        TPRSucheSymbolNr = 6,

        TPRSucheSymbol = 11,

        TPRSucheAgenaInstument = 12,

        TPRSucheAsynchron = 16,
    }
    
    [System.SerializableAttribute()]
    public enum tagNewsTagFilter
    {
        
        TPRNewsTagAlle = 0,
        
        TPRNewsTagMontag = 1,
        
        TPRNewsTagDienstag = 2,
        
        TPRNewsTagMittwoch = 3,
        
        TPRNewsTagDonnerstag = 4,
        
        TPRNewsTagFreitag = 5,
        
        TPRNewsTagSamstag = 6,
        
        TPRNewsTagSonntag = 7,
        
        TPRNewsTagHeute = 8,
    }
    
    /// <summary>
    /// Numbering starts at 1 and there is no zero member, so a default or uninitialised field of
    /// this type holds 0, which matches no name here.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tagTPRQuickAccessKursArten
    {
        
        TPRQuickAccessKursArtenZeit = 1,
        
        TPRQuickAccessKursArtenClose = 2,
        
        TPRQuickAccessKursArtenVolume = 3,
        
        TPRQuickAccessKursArtenHigh = 4,
        
        TPRQuickAccessKursArtenLow = 5,
        
        TPRQuickAccessKursArtenOpen = 6,
        
        TPRQuickAccessKursArtenOI = 7,
    }
    
    [System.SerializableAttribute()]
    public enum tagTPRKursart
    {
        
        TPRKursartBezahlt = 0,
        
        TPRKursartBrief = 1,
        
        TPRKursartGeld = 2,
    }
    
    [System.SerializableAttribute()]
    public enum tagTPRDataStreamEventID
    {
        
        TPRStreamEvent_Empty = 0,
        
        TPRStreamEvent_Price = 1,
        
        TPRStreamEvent_Bid = 2,
        
        TPRStreamEvent_Ask = 3,
        
        TPRStreamEvent_MDBid = 4,
        
        TPRStreamEvent_MDAsk = 5,
        
        TPRStreamEvent_OI = 6,
        
        TPRStreamEvent_OpenCorrection = 7,
        
        TPRStreamEvent_HighCorrection = 8,
        
        TPRStreamEvent_LowCorrection = 9,
        
        TPRStreamEvent_VolumeCorrection = 10,
        
        TPRStreamEvent_AuctionPrice = 11,
        
        TPRStreamEvent_Status = 12,
    }
}
