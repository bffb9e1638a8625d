/*
 * Static-only entry point; setProxy passes the proxy settings straight to QuotesManagerFactory,
 * and the private constructor prevents instances.
 */
using Ralvotor.QuotesMgr;

namespace Ralvotor.PriceHistoryMgr {
public class PriceHistoryCommunicatorFactory {
public static void setProxy(string proxyHost, int port, string user, string password) {
QuotesManagerFactory.setProxy(proxyHost, port, user, password);
}
private PriceHistoryCommunicatorFactory() {
}
}
}
