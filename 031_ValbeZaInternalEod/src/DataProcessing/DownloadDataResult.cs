/*
 * Holds the outcome of one download: the parsed rows, the HTTP status and the raw response text.
 * The caller sets each of them through plain properties.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace ValbeZa.Internal.Eod.DataProcessing
{
	public class DownloadDataResult
	{
		IList<IList<object>> _data;
		System.Net.HttpStatusCode _statusCode;
		string _rawResponse;

		public IList<IList<object>> Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _data; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _data = value; }
		}

		/// <summary>
		/// True only for a 2xx status, so 200 and 204 count while 301 and 404 do not. Before
		/// StatusCode is set it is 0, so the result is false.
		/// </summary>
		public bool IsSuccessful
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (int)_statusCode >= 200 && (int)_statusCode < 300; }
		}

		public System.Net.HttpStatusCode StatusCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _statusCode; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _statusCode = value; }
		}

		public string RawResponse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _rawResponse; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _rawResponse = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DownloadDataResult()
		{
		}
	}
}
