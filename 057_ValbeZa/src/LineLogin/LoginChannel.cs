/*
 * Speaks to the local client's admin port as a newline-delimited text channel. On a status change
 * from the base class it marks itself connected. If a login ID is set it sends the login ID and
 * password, then asks the client to connect. LogMessage scans incoming text and sets the
 * authenticated flag once a "S,STATS," line arrives, and nothing in this class clears that flag
 * again. The host and session token are only stored here for callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Helper;
using Datafeeds;
using DatafeedBase = Datafeeds.DatafeedBase;
using ServerConfig;

namespace LineLogin
{
	internal class LoginChannel : DatafeedBase
	{
		/// <summary>
		/// Newline is the only separator. The same array is returned by GetMessageDelimiters and
		/// used by LogMessage, so both split text the same way.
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
			return serverHost;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetServerHost(string value)
		{
			serverHost = value;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSessionToken()
		{
			return sessionToken;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSessionToken(string value)
		{
			sessionToken = value;
		}
		public string UserId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return userId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				userId = value;
			}
		}
		public string Password
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return password;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				password = value;
			}
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetConnected()
		{
			return connected;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetConnected(bool value)
		{
			connected = value;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsAuthenticated()
		{
			return authenticated;
		}
		/// <summary>
		/// Private, so only LogMessage changes the authenticated flag, and it only ever sets it to
		/// true.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetAuthenticated(bool value)
		{
			authenticated = value;
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override char[] GetMessageDelimiters()
		{
			return separators;
		}
		protected override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "IQ_Admin";
			}
		}
		/// <summary>
		/// The channel is marked connected on every status change, before any command is sent. The
		/// base handler runs only after all commands are queued.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnStatusChanged(object sender, EventArgs e)
		{
			SetConnected(true);
			// The admin port takes the login and connects the client to the servers; "S,STATS,…"
			// answers once it is connected (LogMessage).
			if (!string.IsNullOrEmpty(userId))
			{
				// If the password was never set, concatenating null gives the command "S,SET
				// PASSWORD," with an empty value.
				Send("S,SET LOGINID," + userId);
				Send("S,SET PASSWORD," + password);
			}
			// Sent after the credentials, so the client already holds the login when it is told to
			// connect. Without a login ID, only this command goes out.
			Send("S,CONNECT");
			base.OnStatusChanged(sender, e);
		}
		/// <summary>
		/// Example: "S,STATS,x\n\nOTHER" splits into "S,STATS,x" and "OTHER", because the empty
		/// entry is dropped. The first line sets the flag. The ordinal prefix check is
		/// case-sensitive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LogMessage(string message)
		{
			foreach (string line in message.Split(separators, StringSplitOptions.RemoveEmptyEntries))
				if (line.StartsWith("S,STATS,", StringComparison.Ordinal))
					SetAuthenticated(true);
		}
		public LoginChannel()
			: base(1)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static LoginChannel()
		{
			separators = new char[1] { '\n' };
		}
	}
}
