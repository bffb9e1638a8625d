/*
 * Holds the start options that the CommandLine library fills in from the arguments. Parse also
 * turns each "key=value" entry of the -p list into a lookup table, which GetParameter and
 * GetParameters read. Those two return values only after Parse has run.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Core;
using ValbeZa.Plugins;
using CommandLine;
namespace ValbeZa.Core
{
	internal sealed class CommandLineArgs : ICommandLineArgs
	{
		[Option('u', "userdir", Default = null, HelpText = "Overwrite default User Directory location", Required = false)]
		public string UserDirectory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _userDirectory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_userDirectory = value;
			}
		}

		[Option('d', "datadir", Default = null, HelpText = "Overwrite default Data Directory location", Required = false)]
		public string DataDirectory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _dataDirectory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_dataDirectory = value;
			}
		}

		[Option('s', "noerrors", Default = false, HelpText = "Indicates whether the AT will be run with ignoring exceptions and warnings.", Required = false)]
		public bool NoErrors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _noErrors;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_noErrors = value;
			}
		}

		/// <summary>
		/// The library splits one -p value at ';', so "-p a=1;b=2" gives the entries "a=1" and
		/// "b=2".
		/// </summary>
		[Option('p', "parameters", Separator = ';', Default = null, Required = false)]
		public IList<string> Parameters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _parameters;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_parameters = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetParameter(string key, string defaultValue = null)
		{
			string value;
			return _parameterMap.TryGetValue(key, out value) ? value : defaultValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<KeyValuePair<string, string>> GetParameters()
		{
			return _parameterMap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Parse(string[] args)
		{
			// Unknown arguments are ignored rather than failing the parse, and the factory hands
			// back this instance so the values land on it.
			using (var parser = new Parser(settings => settings.IgnoreUnknownArguments = true))
				parser.ParseArguments(() => this, args);

			// Cleared first so that a second Parse keeps no entries from the one before.
			_parameterMap.Clear();
			foreach (var parameter in _parameters ?? new List<string>())
			{
				var separator = parameter.IndexOf('=');
				// Splits at the first '=': "a=1" maps a to 1, "b=x=y" maps b to "x=y", while "c"
				// and "=v" are dropped. A repeated key keeps its last value.
				if (separator > 0)
					_parameterMap[parameter.Substring(0, separator)] = parameter.Substring(separator + 1);
			}
		}

		/// <summary>
		/// Uses the default comparer, so parameter keys are case-sensitive.
		/// </summary>
		private readonly Dictionary<string, string> _parameterMap = new Dictionary<string, string>();

		private string _userDirectory;

		private string _dataDirectory;

		private bool _noErrors;

		private IList<string> _parameters;
	}
}
