/*
 * Holds the settings for one compile run and the shape of one diagnostic it reports, as two sealed
 * classes of plain get/set properties over private fields. RoslynWrapperInputParameters carries
 * the source file list, the output assembly path, a result file path, reference paths, a log path,
 * warning ids to suppress, preprocessor symbols and a debug-symbol switch.
 * RoslynWrapperOutputResult carries one message with its severity, file, position and error
 * number, and formats itself in a file(line,column) form. No property checks or copies what it is
 * given.
 */
using Newtonsoft;
using Newtonsoft.Json;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System.Runtime.Versioning;
using System.Security;

using System.Runtime.CompilerServices;

namespace ValbeZa.API.Scripting
{
    /// <summary>
    /// Every array and string field starts null, so Files2Compile, References, SuppressedWarnings,
    /// DefineSymbols and the paths read as null, not as empty values, until a setter runs.
    /// </summary>
    public sealed class RoslynWrapperInputParameters
    {
        string[] files2Compile;
        string targetDll;
        string resultFile;
        string[] references;
        string logFile;
        string[] suppressedWarnings;
        string[] defineSymbols;
        /// <summary>
        /// This is the only input field with a non-default starting value: a new instance asks for
        /// debug symbols unless IncludeDebugSymbols is set to false.
        /// </summary>
        bool includeDebugSymbols = true;
        #region string[] ValbeZa.API.Scripting.RoslynWrapperInputParameters.Files2Compile { get; set; }
        /// <summary>
        /// The setter stores the caller's array itself, so later changes the caller makes to that
        /// array show through this getter.
        /// </summary>
        public string[] Files2Compile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.files2Compile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.files2Compile = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperInputParameters.TargetDll { get; set; }
        public string TargetDll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.targetDll;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.targetDll = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperInputParameters.ResultFile { get; set; }
        public string ResultFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.resultFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.resultFile = value;
            }
        }
        #endregion


        #region string[] ValbeZa.API.Scripting.RoslynWrapperInputParameters.References { get; set; }
        /// <summary>
        /// Like the other array properties, References keeps null and an empty array as different
        /// states, and nothing here turns one into the other.
        /// </summary>
        public string[] References
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.references;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.references = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperInputParameters.LogFile { get; set; }
        public string LogFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.logFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.logFile = value;
            }
        }
        #endregion


        #region string[] ValbeZa.API.Scripting.RoslynWrapperInputParameters.SuppressedWarnings { get; set; }
        public string[] SuppressedWarnings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.suppressedWarnings;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.suppressedWarnings = value;
            }
        }
        #endregion


        #region string[] ValbeZa.API.Scripting.RoslynWrapperInputParameters.DefineSymbols { get; set; }
        public string[] DefineSymbols
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.defineSymbols;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.defineSymbols = value;
            }
        }
        #endregion


        #region bool ValbeZa.API.Scripting.RoslynWrapperInputParameters.IncludeDebugSymbols { get; set; }
        public bool IncludeDebugSymbols
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.includeDebugSymbols;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.includeDebugSymbols = value;
            }
        }
        #endregion


    }

    /// <summary>
    /// One reported diagnostic; IsWarning and Severity are set separately, so the code that fills
    /// an instance decides whether the two agree.
    /// </summary>
    public sealed class RoslynWrapperOutputResult
    {
        /// <summary>
        /// Starts true, so an instance whose IsWarning is never set reads as a warning.
        /// </summary>
        bool isWarning = true;
        string severity;
        string message;
        string filename;
        int line;
        int column;
        string errorNumber;
        #region bool ValbeZa.API.Scripting.RoslynWrapperOutputResult.IsWarning { get; set; }
        public bool IsWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isWarning;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isWarning = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperOutputResult.Severity { get; set; }
        public string Severity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.severity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.severity = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperOutputResult.Message { get; set; }
        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.message;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.message = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperOutputResult.Filename { get; set; }
        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.filename;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.filename = value;
            }
        }
        #endregion


        #region int ValbeZa.API.Scripting.RoslynWrapperOutputResult.Line { get; set; }
        /// <summary>
        /// Line and Column start at 0 and are stored as given, with no range check.
        /// </summary>
        public int Line
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.line;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.line = value;
            }
        }
        #endregion


        #region int ValbeZa.API.Scripting.RoslynWrapperOutputResult.Column { get; set; }
        public int Column
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.column;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.column = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperOutputResult.ErrorNumber { get; set; }
        public string ErrorNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.errorNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.errorNumber = value;
            }
        }
        #endregion


        #region string ValbeZa.API.Scripting.RoslynWrapperOutputResult.ToString()
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return this.filename + "(" + this.line + "," + this.column + ") " + this.severity + " " + this.errorNumber + ": " + this.message;
        }
        #endregion


    }
}
