/*
 * Exception carrying a quotes-manager error code and an integer subcode. The message-only
 * constructor defaults to OtherError with subcode 0.
 */
using System;

namespace Ralvotor.QuotesMgr
{
	public partial class QuotesManagerError : Exception
	{
		public enum ErrorCode
		{
			Locked,
			QuotesCatalogBusy,
			QuotesCacheBusy,
			QuotesCacheCorrupted,
			QuotesServerConnectionError,
			LoadingError,
			QuotesLoaderError,
			QuotesNotFound,
			BadArgument,
			OtherError,
			LimitReached,
		};

		private readonly ErrorCode mCode;
		private int mSubCode;

		public ErrorCode Code { get { return mCode; } }
		public int SubCode { get { return mSubCode; } }

		public QuotesManagerError(String message) :
			base( message )
		{
			mCode = ErrorCode.OtherError;
			mSubCode = 0;
		}

		public QuotesManagerError(String message, ErrorCode code, int subCode ) :
			base( message )
		{
			mCode = code;
			mSubCode = subCode;
		}

		/// <summary>
		/// Builds a QuotesManagerError from a non-null native error through createError and throws
		/// it. A null pointer is treated as a caller mistake and raises InvalidOperationException
		/// instead, so callers must test the error before calling.
		/// </summary>
		unsafe internal static void throwError( quotesmgr.IError* error )
		{
			if( error == null )
			{
				throw new InvalidOperationException( "Incorrect call to throwError when error is undefined" );
			}

			throw createError( error );
		}
	}
}
