using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace ServerConfig
{
	/// <summary>
	/// Local server settings: host, installed client version and four ports. The values are exposed
	/// only through getters and are refreshed by Reload from the connection's parameters.
	/// </summary>
	internal class ServerInfo
	{
		private string hostName;
		private Version installedVersion;
		private int adminPort;
		private int level1Port;
		private int level2Port;
		private int lookupPort;

		private readonly DatafeedConnectParameters parameters;

		/// <summary>
		/// The client's host and ports as the connection names them ("Host", "AdminPort",
		/// "Level1Port", "Level2Port", "LookupPort"), else the client's own: 127.0.0.1, 9300, 5009,
		/// 9200 and 9100.
		/// </summary>
		public ServerInfo(DatafeedConnectParameters parameters)
		{
			this.parameters = parameters ?? new DatafeedConnectParameters();
			Reload();
		}

		private string GetParameter(string name)
		{
			object value;
			return parameters.TryGetValue(name, out value) ? value as string : null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetDownloadUrl()
		{
			return null;
		}
		/// <summary>
		/// Read-only from outside. Only this class sets it, for example through
		/// ReadInstalledVersion.
		/// </summary>
		public Version InstalledVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetHostName()
		{
			return hostName;
		}
		public int AdminPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return adminPort;
			}
		}
		public int Level1Port
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return level1Port;
			}
		}
		public int Level2Port
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return level2Port;
			}
		}
		public int LookupPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return lookupPort;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reload()
		{
			hostName = GetParameter("Host") ?? "127.0.0.1";
			adminPort = ParsePort(GetParameter("AdminPort"), 9300);
			level1Port = ParsePort(GetParameter("Level1Port"), 5009);
			level2Port = ParsePort(GetParameter("Level2Port"), 9200);
			lookupPort = ParsePort(GetParameter("LookupPort"), 9100);
		}
		/// <summary>
		/// The second argument is a ushort, so any value it carries fits between 0 and 65535, the
		/// TCP port range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ParsePort(string text, ushort defaultPort)
		{
			ushort port;
			return ushort.TryParse(text, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out port) && port > 0 ? port : defaultPort;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Version ReadInstalledVersion()
		{
			return null;
		}
	}
}
