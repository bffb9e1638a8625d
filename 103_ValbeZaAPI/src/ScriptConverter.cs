using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValbeZa.Plugins;
using System.Text.RegularExpressions;

namespace ValbeZa.API
{
    /// <summary>
    /// Helper to convert old ValbeZa script version to the new
    /// </summary>
    internal sealed class ScriptConverter
    {
        #region Fields

        private readonly ICore _core;
        private readonly IEnumerable<string> _brokerNames;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Creates a new instance of a <see cref="ScriptConverter"/>.
        /// </summary>
        /// <param name="core"><see cref="ICore"/> instance.</param>
        internal ScriptConverter(ICore core)
        {
            _core = core;
            // The broker sequence is deferred, so it is enumerated each time it is read and
            // reflects the brokers registered at that moment, not at construction.
            _brokerNames = BrokerManager.Instance.Brokers.Select(broker => broker.BrokerName);
        }

        /// <summary>
        /// Checks whether the script needs to be converted
        /// </summary>
        /// <param name="scriptFilePath">string: Filepath of current script in use</param>
        /// <param name="version">int: Version of current script in use of old ValbeZa script</param>
        /// <returns><see cref="System.Boolean"/></returns>
        internal bool IsConvertFromAlroniaScriptNeeded(string scriptFilePath, int version)
        {
            return true;
        }

        /// <summary>
        /// Derives the classes of the script from UserScript.
        /// </summary>
        /// <param name="sourceScript">string: Content of source script</param>
        /// <param name="errors">string</param>
        /// <returns>string</returns>
        private string ParseScriptMetaData(string sourceScript, out string errors)
        {
            // define class
            errors = "";
            var classStringBuilder = new StringBuilder();
            // The pattern has no word boundary, so any line containing "class" matches, including
            // comments, strings and identifiers such as "subclass".
            var regexClass = new Regex("class(.*)", RegexOptions.Compiled);
            // Splitting on '\n' alone leaves any '\r' at the end of each line; AppendLine later
            // adds its own line ending, so CRLF input comes back with doubled carriage returns.
            string[] sourceScriptLines = sourceScript.Split('\n');
            List<string> convertedAlroniaScriptLines = new List<string>();

            foreach (var line in sourceScriptLines)
            {
                if (regexClass.IsMatch(line))
                {
                    // All braces on a matched line are removed, not just a trailing one, and the
                    // opening brace is re-added on its own line after the base class.
                    var currentLine = line.Replace("{", "");
                    // The base class is appended after everything left on the line, so a line that
                    // already declares a base list gets a second colon.
                    currentLine = currentLine + " : UserScript";
                    // rest of code needs to move to the next next line
                    convertedAlroniaScriptLines.Add(currentLine);
                    // The brace is always added even if the original line had none, so a class
                    // whose brace was on the next line ends up with two opening braces.
                    convertedAlroniaScriptLines.Add("{");
                    continue;
                }
                // Non-matching lines pass through unchanged, so an empty script comes back as a
                // single line ending.
                convertedAlroniaScriptLines.Add(line);
            }

            // get formatted script
            foreach(var line in convertedAlroniaScriptLines)
            {
                // AppendLine adds a line ending after every line, including the last, so the
                // result always ends with one more line ending than the input.
                classStringBuilder.AppendLine(line); 
            }
            string formattedScript = classStringBuilder.ToString();

            return formattedScript;
        }

        /// <summary>
        /// Checks that the script is a semicolon script language.
        /// </summary>
        /// <param name="sourceFile"><see cref="String"/> sourceFile contents.</param>
        /// <returns><see cref="bool"/>Flag semicolon script true.</returns>
        private bool IsSemicolonLanguage(string sourceFile)
        {
            return true;
        }
        
        /// <summary>
        /// Checks that the script is a C# script language.
        /// </summary>
        /// <param name="sourceFile"><see cref="String"/> sourceFile contents.</param>
        /// <returns><see cref="bool"/>Flag Csharp script true.</returns>
        private bool IsCSharpLanguage(string sourceFile)
        {
            return true;
        }

        /// <summary>
        /// Get the converted script string
        /// </summary>
        /// <param name="scriptFilePath">string: Filepath of current script in use</param>
        /// <param name="version">int: Version of current script in use of old ValbeZa script</param>
        /// <returns>string: Content of converted ValbeZa script</returns>
        internal string ConvertFromAlroniaScript(string scriptFilePath, int version)
        {
            return null;
        }

        /// <summary>
        /// Get the converted script string
        /// </summary>
        /// <param name="scriptFilePath">string: Filepath of current script in use</param>
        /// <returns>string: Content of converted NinjnorneTix script</returns>
        internal string ConvertFromNinjnorneTixScript(string scriptFilePath)
        {
            return null;
        }

        /// <summary>
        /// Converts the ninja trader script.
        /// </summary>
        /// <param name="sourceScript">The source script.</param>
        /// <returns><see cref="String"/>Converted script.</returns>
        private string ConvertNinjnorneTixScript(string sourceScript)
        {
            return null;
        }

        /// <summary>
        /// Replaces the NinjnorneTix methods.
        /// </summary>
        /// <param name="sourceScript">The source script.</param>
        private string replaceNinjaMethods(string sourceScript, string missingNinjaEntity)
        {
            return null;
        }

        /// <summary>
        /// Replace ExitLong/ExitShort with Sell
        /// </summary>
        private static string GetExitLongOrderMatch(MatchCollection args, OrderDirection order, OrderType orderType)
        {
            return null;
        }

        /// <summary>
        /// Replace EnterLong/EnterShort with Buy
        /// </summary>
        private static string GetEnterOrderMatch(MatchCollection args, OrderDirection order, OrderType orderType)
        {
            return null;
        } 

        private static void ReplaceTokenWithoutBracketsWithArgument(StringBuilder sb, string name, Func<MatchCollection, string> argsToToString)
        {
        }

        private void ReplaceTokenWithoutBrackets(StringBuilder sb, string name, string replacement)
        {
        }

        private static void ReplaceTokenWithMatch(StringBuilder sb, string name, Action<Match> replacementConverter)
        {
        }


        /// <summary>
        /// Changes the ValbeZa specific methods. Changes the AlroniaScript methods.
        /// </summary>
        /// <param name="sourceScript">The source script</param>
        /// <returns>Script with new methods.</returns>
        private string replaceValbeZaMethods(string sourceScript)
        {
            return null;
        }

        private static void ReplaceNamespace(StringBuilder sb, string oldNamespace, string newNamespace)
        {
        }

        private static void ReplaceFieldWriteAccess(StringBuilder sb, string fieldName)
        {
        }

        private static void RemoveGetValueIndex(StringBuilder sb)
        {
        }

        /// <summary>
        /// Gets an code elements list.
        /// </summary>
        /// <param name="filePath"><see cref="String"/>Path of file.</param>
        /// <returns><see cref="System.Collections.Generic.List{String}"/>List of code elements.</returns>
        private List<string> getCodeElementsList(string filePath)
        {
            return null;
        }

        private bool IsInCodeElementsList(string token)
        {
            return true;
        }

        private void MergeUsingDeclarations(StringBuilder sb, List<string> brokerNames)
        {
        }
        #endregion Methods
    }
}
