using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Core;
using ValbeZa.Plugins;
using CommandLine;
using ValbeZa.API;
namespace ValbeZa.Core
{
	/// <summary>
	/// Start-up options parsed by CommandLineParser; properties carry the option attributes and the
	/// private fields hold the values.
	/// </summary>
	internal sealed class CommandLineArgs : ICommandLineArgs
	{
		/// <summary>
		/// Left unset (null), the default user directory location is used.
		/// </summary>
		[Option('u', "userdir", DefaultValue = null, HelpText = "Overwrite default User Directory location", Required = false)]
		public string UserDirectory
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

		[Option('d', "datadir", DefaultValue = null, HelpText = "Overwrite default Data Directory location", Required = false)]
		public string DataDirectory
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

		/// <summary>
		/// Given as -s or --noerrors; when absent it stays false and errors and warnings are shown
		/// as usual.
		/// </summary>
		[Option('s', "noerrors", DefaultValue = false, HelpText = "Indicates whether the AT will be run with ignoring exceptions and warnings.", Required = false)]
		public bool NoErrors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Extra parameters as one ';'-separated value, for example -p a=1;b=2 yields the two items
		/// "a=1" and "b=2".
		/// </summary>
		[OptionList('p', "parameters", Separator = ';', DefaultValue = null, Required = false)]
		public IList<string> Parameters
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetParameter(string key, string defaultValue = null)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<KeyValuePair<string, string>> GetParameters()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Parse(string[] args)
		{
		}

		/// <summary>
		/// Readonly reference, so the map can be filled but never replaced after construction.
		/// </summary>
		private readonly Dictionary<string, string> _parameterMap;

		private string _userDirectory;

		private string _dataDirectory;

		private bool _noErrors;

		private IList<string> _parameters;
	}
}
