/*
 * An ApplicationException that carries an integer error code, read through ErrorCode().
 */
using System;

namespace ProviderErrors
{
	internal sealed class ProviderException: ApplicationException
	{
		private readonly int errorCode;

		public int ErrorCode() { return this.errorCode; }
	}
}
