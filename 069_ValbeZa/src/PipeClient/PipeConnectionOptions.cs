/*
 * Holds the input pipe name, output pipe name and connection name for a pipe client. The
 * CommandLine parser fills these through the attributed properties when it reads the arguments.
 */
using CommandLine;

namespace PipeClient
{
    internal class PipeConnectionOptions
    {
        private string inputPipeName;

        private string outputPipeName;

        private string connectionName;

        /// <summary>
        /// Set by the parser from -i or --input. The option is marked required, so the parser
        /// reports an error when the flag is absent.
        /// </summary>
        [Option('i', "input", DefaultValue = "", HelpText = "Input pipe name", Required = true)]
        public string InputPipeName
        {
            get
            {
                return inputPipeName;
            }
            set
            {
                inputPipeName = value;
            }
        }

        /// <summary>
        /// Read from -o or --output.
        /// </summary>
        [Option('o', "output", DefaultValue = "", HelpText = "Output pipe name", Required = true)]
        public string OutputPipeName
        {
            get
            {
                return outputPipeName;
            }
            set
            {
                outputPipeName = value;
            }
        }

        /// <summary>
        /// Read from -c or --connection.
        /// </summary>
        [Option('c', "connection", DefaultValue = "", HelpText = "Connection name", Required = true)]
        public string ConnectionName
        {
            get
            {
                return connectionName;
            }
            set
            {
                connectionName = value;
            }
        }
    }
}
