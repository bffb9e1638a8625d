using System;
using System.IO;

namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// A web request started by WebRequestEx.BeginRequest: its error and its response stream.
	/// </summary>
	public interface IWebRequestAsyncResult : IAsyncResult
	{
		Exception Error { get; }

		Stream GetResponseStream();
	}
}
