/*
 * Holds three required command-line options (an input pipe name, an output pipe name and a
 * connection name), which the CommandLine library fills in as strings from each option's short or
 * long flag.
 */
using CommandLine;

namespace Pipes {
    internal class PipeOptions {
        [Option('i', "input", Required = true, DefaultValue = "", HelpText = "Input pipe name")]
        public string InputPipeName { get; set; }

        [Option('o', "output", Required = true, DefaultValue = "", HelpText = "Output pipe name")]
        public string OutputPipeName { get; set; }

        [Option('c', "connection", Required = true, DefaultValue = "", HelpText = "Connection name")]
        public string ConnectionName { get; set; }
    }
}
