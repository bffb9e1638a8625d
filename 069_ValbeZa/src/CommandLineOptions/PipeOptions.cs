using CommandLine;
using CommandLine.Text;

namespace CommandLineOptions
{
    /// <summary>
    /// Command-line options for the helper process. All three are required, so parsing reports an
    /// error when any is missing; the empty default applies only then.
    /// </summary>
    class PipeOptions
    {
        private string inputPipeName;

        private string outputPipeName;

        private string connectionName;

        /// <summary>
        /// Pipe this side reads from, which is the other process's output pipe.
        /// </summary>
        [Option('i', "input", Default = "", HelpText = "Input pipe name", Required = true)]
        public string InputPipeName
        {
            get
            {
                return this.inputPipeName;
            }
            set
            {
                this.inputPipeName = value;
            }
        }

        /// <summary>
        /// Pipe this side writes to, which is the other process's input pipe.
        /// </summary>
        [Option('o', "output", Default = "", HelpText = "Output pipe name", Required = true)]
        public string OutputPipeName
        {
            get
            {
                return this.outputPipeName;
            }
            set
            {
                this.outputPipeName = value;
            }
        }

        [Option('c', "connection", Default = "", HelpText = "Connection name", Required = true)]
        public string ConnectionName
        {
            get
            {
                return this.connectionName;
            }
            set
            {
                this.connectionName = value;
            }
        }
    }
}
