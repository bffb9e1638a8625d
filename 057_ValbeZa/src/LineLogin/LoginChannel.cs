using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Helper;
using Datafeeds;
using ServerConfig;

namespace LineLogin
{
	/// <summary>
	/// Channel for the login connection, built on DatafeedBase. Host, session token, credentials
	/// and the connected and authenticated flags are kept per instance.
	/// </summary>
	internal class LoginChannel : DatafeedBase
	{
		/// <summary>
		/// Static and readonly, so all channels share one array; changing its contents would affect
		/// every instance.
		/// </summary>
		private static readonly char[] separators;
		private string serverHost;
		private string sessionToken;
		private string userId;
		private string password;
		private bool connected;
		private bool authenticated;
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetServerHost()
		{
			return null;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetServerHost(string a)
		{
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSessionToken()
		{
			return null;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSessionToken(string a)
		{
		}
		public string UserId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		public string Password
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetConnected()
		{
			return true;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetConnected(bool a)
		{
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsAuthenticated()
		{
			return true;
		}
		/// <summary>
		/// The setter is private while the getter is public, so only this class can change the
		/// authenticated state.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetAuthenticated(bool a)
		{
		}
		/// <summary>
		/// Supplies the split characters to the base class; they are set once in the static
		/// constructor.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override char[] GetLineSeparators()
		{
			return null;
		}
		protected override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnTimerElapsed(object a, EventArgs b)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LogMessage(string a)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static LoginChannel()
		{
			// Incoming text is split only on line feed, so a CR of a CRLF pair stays at the end of
			// each line unless the reader trims it.
			separators = new char[1] { '\n' };
		}
	}
}
