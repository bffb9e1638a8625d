/*
 * Describes the three command-line options, input pipe, output pipe and connection name, each
 * marked required, that the CommandLine library parses into this class.
 */
using CommandLine;
using CommandLine.Text;

namespace ValbeZa.ExtDfPattern 
{
	/// <summary>
	/// With no access modifier, this class is internal to its assembly.
	/// </summary>
	class CommandlineArguments
	{
	  [Option('i', "input", DefaultValue = "", HelpText = "Input pipe name", Required = true)]
	  public string InputPipeName { get; set; }
	  [Option('o', "output", DefaultValue = "", HelpText = "Output pipe name", Required = true)]
	  public string OutputPipeName { get; set; }
	  [Option('c', "connection", DefaultValue = "", HelpText = "Connection name", Required = true)]
	  public string ConnectionName { get; set; }
	}
}
