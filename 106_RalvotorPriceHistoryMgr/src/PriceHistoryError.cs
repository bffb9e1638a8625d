/*
 * Exception that carries an ErrorCode and an optional QuotesManagerError. Both constructors shown
 * leave the quotes error null. The message-only constructor sets the code to OtherError.
 */
using System;

using Ralvotor.QuotesMgr;

using fxcore2;

namespace Ralvotor.PriceHistoryMgr {
public class PriceHistoryError : Exception {
public enum ErrorCode {
QuotesManagerError,
NotReady,
BadArguments,
OtherError
};
private readonly ErrorCode mCode;
private QuotesManagerError mQuotesManagerError;
public ErrorCode Code {
get {
return mCode;
}
}
public QuotesManagerError QuotesManagerError {
get {
return mQuotesManagerError;
}
}
internal PriceHistoryError(string message, ErrorCode code) : base(message) {
mCode=code;
mQuotesManagerError=null;
}
internal PriceHistoryError(string message) : base(message) {
// With no code given, an error is reported as OtherError.
mCode=ErrorCode.OtherError;
mQuotesManagerError=null;
}
}
}
