namespace ValbeZa.Tradier.Commands
{
    // The rate-limit classes of the API's requests: the dispatcher holds a request back by the class
    // its request type marks.
    public interface IMarketApiQuoteRequest { }

    public interface IMarketApiClockRequest { }

    public interface IMarketApiCalendarRequest { }

    public interface IMarketApiSesssionRequest { }

    public interface IAccountRequestOrderRequest { }

    public interface IAccountRequestPositionsRequest { }

    public interface IAccountRequestHistoryRequest { }
}
