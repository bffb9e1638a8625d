/*
 * An obsolete result model for a social network message update that holds a message text, a
 * three-state up-to-date flag and a trade setup flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.SocialNetwork
{
	[Obsolete]
	public class PostMessageUpdateResult
	{
		private string message;
		public string Message
		{
        	[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
        	[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Nullable, so an unknown freshness can be told apart from a definite true or false.
		/// </summary>
		private bool? isUpToDate;

		public bool? IsUpToDate
		{
        	[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
        	[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		private bool isTradeSetup;

		public bool IsTradeSetup
		{
        	[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
        	[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PostMessageUpdateResult()
		{	
		}
	}
}
