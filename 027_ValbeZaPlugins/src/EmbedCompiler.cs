using System.CodeDom.Compiler;
using System.Collections.Specialized;

namespace ValbeZa.Plugins {
    /// <summary>
    /// Represents the result of source code compilation.
    /// </summary>
    public sealed class CompileResult {
        private readonly StringCollection _output;
        private readonly CompilerErrorCollection _errors;
        private readonly string _outputFile;
        /// <summary>
        /// create a new instance.
        /// </summary>
        /// <param name="output"></param>
        /// <param name="error"></param>
        /// <param name="outputFile"></param>
        public CompileResult(StringCollection output, CompilerErrorCollection error, string outputFile) {
            // Values are stored as given, so a null collection is returned to callers as null.
            _output = output;
            _errors = error;
            _outputFile = outputFile;
        }

        /// <summary>
        /// Gets the compiler output.
        /// </summary>
        public StringCollection Output {
            get { return _output; }
        }

        /// <summary>
        /// Gets the compiler errors.
        /// </summary>
        public CompilerErrorCollection Errors {
            get { return _errors; }
        }

        /// <summary>
        /// Gets the resulting assembly.
        /// </summary>
        public string OutputFile {
            get { return _outputFile; }
        }
    }

    /// <summary>
    /// Configures the source code compilation.
    /// </summary>
    public class CompileOptions {
        /// <summary>
        /// Debug information is on unless a caller turns it off.
        /// </summary>
        private bool _debugInfo = true;
        /// <summary>
        /// Indicates if the compile of the code should be done with debug information.
        /// </summary>
        public bool BuildWithDebugInfo {
            get { return _debugInfo; }
            set { _debugInfo = value; }
        }
    }
}
