using System;
using System.Runtime.CompilerServices;

namespace ServerConfig
{
	/// <summary>
	/// Local server settings: host, installed client version and four ports. The values are exposed
	/// only through getters and are refreshed by Reload.
	/// </summary>
	internal class ServerInfo
	{
		private string hostName;
		private Version installedVersion;
		private int adminPort;
		private int level1Port;
		private int level2Port;
		private int lookupPort;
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
			return null;
		}
		public int AdminPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}
		public int Level1Port
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}
		public int Level2Port
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}
		public int LookupPort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reload()
		{
		}
		/// <summary>
		/// The second argument is a ushort, so any value it carries fits between 0 and 65535, the
		/// TCP port range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ParsePort(string a, ushort b)
		{
			return 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Version ReadInstalledVersion()
		{
			return null;
		}
	}
}
