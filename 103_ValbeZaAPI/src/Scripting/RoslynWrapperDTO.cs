/*
 * Plain carriers for a compile wrapper. The input type names source files, target DLL, result and
 * log files, references, suppressed warnings and define symbols. The output type describes one
 * diagnostic by severity, message, file, line, column and number.
 */
namespace ValbeZa.API.Scripting
{
    public sealed class RoslynWrapperInputParameters
    {
        public string[] Files2Compile { get; set; }
        public string TargetDll { get; set; }
        public string ResultFile { get; set; }
        public string[] References { get; set; }
        public string LogFile { get; set; }
        public string[] SuppressedWarnings { get; set; }
        public string[] DefineSymbols { get; set; }
        /// <summary>
        /// Debug symbols are included unless set to false.
        /// </summary>
        public bool IncludeDebugSymbols { get; set; } = true;
    }
    public sealed class RoslynWrapperOutputResult
    {
        /// <summary>
        /// A result reads as a warning until set to false.
        /// </summary>
        public bool IsWarning { get; set; } = true;
        public string Severity { get; set; }
        public string Message { get; set; }
        public string Filename { get; set; }
        public int Line { get; set; }
        public int Column { get; set; }
        public string ErrorNumber { get; set; }
        /// <summary>
        /// Returns an empty string whatever the fields hold.
        /// </summary>
        public override string ToString() => "";
    }
}
