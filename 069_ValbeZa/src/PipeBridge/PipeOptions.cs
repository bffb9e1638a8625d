/*
 * Holds the three required command-line values: the input pipe name, the output pipe name and the
 * connection name. The CommandLine parser creates an instance and fills each auto-property from
 * the flag named in its Option attribute.
 */
using System.Runtime.CompilerServices;
using CommandLine;

#pragma warning disable 1591

namespace PipeBridge
{
	internal class PipeOptions
	{
		/// <summary>
		/// The parser builds the instance through this public parameterless constructor before it
		/// sets any property.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PipeOptions()
		{
		}

		/// <summary>
		/// Bound to -i or --input; because Required is true, parsing fails when the flag is
		/// missing, so the empty default is never used silently.
		/// </summary>
		[Option('i', "input", HelpText = "Input pipe name", DefaultValue = "", Required = true)]
		public string InputPipeName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}

		private string inputPipeName;

		/// <summary>
		/// Bound to -o or --output, under the same required rule.
		/// </summary>
		[Option('o', "output", HelpText = "Output pipe name", DefaultValue = "", Required = true)]
		public string OutputPipeName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}

		private string outputPipeName;

		/// <summary>
		/// Bound to -c or --connection, and it must also be supplied.
		/// </summary>
		[Option('c', "connection", HelpText = "Connection name", DefaultValue = "", Required = true)]
		public string ConnectionName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}

		private string connectionName;
	}
}
