using System;

namespace Ralvotor.QuotesMgr
{
	public partial class QuotesManagerError
	{
		/// <summary>
		/// Wraps a native error in a managed one; no error gives null.
		/// </summary>
		unsafe internal static QuotesManagerError createError( quotesmgr.IError* error )
		{
			if( error == null )
			{
				return null;
			}
			sbyte* message = error->getMessage();
			return new QuotesManagerError( message == null ? String.Empty : new String( message ),
				(ErrorCode)error->getCode(), error->getSubCode() );
		}
	}
}
