// Stand-in for the native quotes manager library (quotesmgr) behind 034's Ralvotor.QuotesMgr wrapper. The vendor's
// library can't be had; these are its objects as the wrapper points at them, plain unmanaged structs with the members
// the wrapper reads. No quotes server or cache stands behind them, so no task is ever started here.
namespace quotesmgr
{
    /// <summary>A native ANSI string.</summary>
    public unsafe struct IString
    {
        private sbyte* mValue;

        public IString(sbyte* value)
        {
            mValue = value;
        }

        public sbyte* getString()
        {
            return mValue;
        }
    }

    /// <summary>A native error: its code, sub-code and message.</summary>
    public unsafe struct IError
    {
        private int mCode;
        private int mSubCode;
        private IString* mMessage;

        public IError(int code, int subCode, IString* message)
        {
            mCode = code;
            mSubCode = subCode;
            mMessage = message;
        }

        public int getCode()
        {
            return mCode;
        }

        public int getSubCode()
        {
            return mSubCode;
        }

        public sbyte* getMessage()
        {
            return mMessage == null ? null : mMessage->getString();
        }
    }

    /// <summary>The common head of every native task; the typed tasks start with it.</summary>
    public struct Task
    {
        public int Type;
    }

    public struct IUpdateInstrumentsTask
    {
        public Task Task;
    }

    public struct IUpdateQuotesCatalogTask
    {
        public Task Task;
    }

    public struct IPrepareQuotesTask
    {
        public Task Task;
    }

    public struct IReceiveBarQuotesTask
    {
        public Task Task;
    }

    public struct IRemoveQuotesTask
    {
        public Task Task;
    }
}
