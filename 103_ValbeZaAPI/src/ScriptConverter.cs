using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValbeZa.Plugins;
using System.Text.RegularExpressions;
using System.IO;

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
        private List<string> _codeElements = new List<string>();

        /// <summary>
        /// The NinjnorneTix names and the ValbeZa names that stand for them.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] NinjaTokens =
        {
            new KeyValuePair<string, string>("OnBarUpdate", "OnCalculate"),
            new KeyValuePair<string, string>("Initialize", "OnInit"),
            new KeyValuePair<string, string>("CurrentBar", "ProcessingBarIndex"),
            new KeyValuePair<string, string>("Input", "InSeries"),
            new KeyValuePair<string, string>("CalculateOnBarClose", "CalculateOnClosedBar"),
            new KeyValuePair<string, string>("Overlay", "IsOverlay")
        };

        #endregion Fields

        #region Methods

        /// <summary>
        /// Creates a new instance of a <see cref="ScriptConverter"/>.
        /// </summary>
        /// <param name="core"><see cref="ICore"/> instance.</param>
        internal ScriptConverter()
            : this(Core.Instance)
        {
        }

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
            return File.Exists(scriptFilePath) && !File.ReadAllText(scriptFilePath).Contains(": UserScript");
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
            // Only a line that declares a class matches, not "class" in a comment, a string or an
            // identifier such as "subclass".
            var regexClass = new Regex(@"^\s*(?:\w+\s+)*class\s+\w+", RegexOptions.Compiled);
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
            return !IsCSharpLanguage(sourceFile) && sourceFile.Contains(";");
        }
        
        /// <summary>
        /// Checks that the script is a C# script language.
        /// </summary>
        /// <param name="sourceFile"><see cref="String"/> sourceFile contents.</param>
        /// <returns><see cref="bool"/>Flag Csharp script true.</returns>
        private bool IsCSharpLanguage(string sourceFile)
        {
            return Regex.IsMatch(sourceFile, @"\bclass\s+\w+");
        }

        /// <summary>
        /// The converted text of a script's lines: a C# script is a NinjnorneTix one, any other an AlroniaScript.
        /// </summary>
        internal string ConvertToScript(string[] lines)
        {
            var source = string.Join(Environment.NewLine, lines);
            if (IsCSharpLanguage(source))
                return ConvertNinjnorneTixScript(source);
            string errors;
            return ParseScriptMetaData(replaceValbeZaMethods(source), out errors);
        }

        /// <summary>
        /// Get the converted script string
        /// </summary>
        /// <param name="scriptFilePath">string: Filepath of current script in use</param>
        /// <param name="version">int: Version of current script in use of old ValbeZa script</param>
        /// <returns>string: Content of converted ValbeZa script</returns>
        internal string ConvertFromAlroniaScript(string scriptFilePath, int version)
        {
            var source = File.ReadAllText(scriptFilePath);
            if (!IsConvertFromAlroniaScriptNeeded(scriptFilePath, version))
                return source;
            string errors;
            return ParseScriptMetaData(replaceValbeZaMethods(source), out errors);
        }

        /// <summary>
        /// Get the converted script string
        /// </summary>
        /// <param name="scriptFilePath">string: Filepath of current script in use</param>
        /// <returns>string: Content of converted NinjnorneTix script</returns>
        internal string ConvertFromNinjnorneTixScript(string scriptFilePath)
        {
            _codeElements = getCodeElementsList(scriptFilePath);
            return ConvertNinjnorneTixScript(File.ReadAllText(scriptFilePath));
        }

        /// <summary>
        /// Converts the ninja trader script.
        /// </summary>
        /// <param name="sourceScript">The source script.</param>
        /// <returns><see cref="String"/>Converted script.</returns>
        private string ConvertNinjnorneTixScript(string sourceScript)
        {
            var sb = new StringBuilder(sourceScript);
            ReplaceNamespace(sb, "NinjnorneTix", "ValbeZa.UserCode");
            foreach (var token in NinjaTokens)
                if (!IsInCodeElementsList(token.Key))
                    ReplaceTokenWithoutBrackets(sb, token.Key, token.Value);
            ReplaceTokenWithoutBracketsWithArgument(sb, "EnterLong", args => GetEnterOrderMatch(args, OrderDirection.Buy, OrderType.Market));
            ReplaceTokenWithoutBracketsWithArgument(sb, "EnterShort", args => GetEnterOrderMatch(args, OrderDirection.Sell, OrderType.Market));
            ReplaceTokenWithoutBracketsWithArgument(sb, "ExitLong", args => GetExitLongOrderMatch(args, OrderDirection.Sell, OrderType.Market));
            ReplaceTokenWithoutBracketsWithArgument(sb, "ExitShort", args => GetExitLongOrderMatch(args, OrderDirection.Buy, OrderType.Market));
            MergeUsingDeclarations(sb, _brokerNames.ToList());
            return replaceNinjaMethods(sb.ToString(), "Print");
        }

        /// <summary>
        /// Replaces the NinjnorneTix methods.
        /// </summary>
        /// <param name="sourceScript">The source script.</param>
        private string replaceNinjaMethods(string sourceScript, string missingNinjaEntity)
        {
            // A call that ValbeZa has no counterpart of becomes a comment.
            return Regex.Replace(sourceScript, @"^(\s*)(" + Regex.Escape(missingNinjaEntity) + @"\s*\(.*)$", "$1// $2", RegexOptions.Multiline);
        }

        /// <summary>
        /// Replace ExitLong/ExitShort with Sell
        /// </summary>
        private static string GetExitLongOrderMatch(MatchCollection args, OrderDirection order, OrderType orderType)
        {
            return GetEnterOrderMatch(args, order, orderType);
        }

        /// <summary>
        /// Replace EnterLong/EnterShort with Buy
        /// </summary>
        private static string GetEnterOrderMatch(MatchCollection args, OrderDirection order, OrderType orderType)
        {
            // The arguments: a quantity and a signal name, each optional.
            var quantity = args.Cast<Match>().Select(m => m.Value.Trim()).FirstOrDefault(a => !a.StartsWith("\"")) ?? "1";
            var signal = args.Cast<Match>().Select(m => m.Value.Trim()).FirstOrDefault(a => a.StartsWith("\"")) ?? "\"\"";
            return string.Format("SubmitOrder(0, OrderDirection.{0}, OrderType.{1}, {2}, 0, 0, \"\", {3})", order, orderType, quantity, signal);
        }

        private static void ReplaceTokenWithoutBracketsWithArgument(StringBuilder sb, string name, Func<MatchCollection, string> argsToToString)
        {
            var text = Regex.Replace(sb.ToString(), @"\b" + Regex.Escape(name) + @"\s*\(([^()]*)\)",
                m => argsToToString(Regex.Matches(m.Groups[1].Value, @"[^,]+")));
            sb.Clear().Append(text);
        }

        private void ReplaceTokenWithoutBrackets(StringBuilder sb, string name, string replacement)
        {
            ReplaceTokenWithMatch(sb, name, m => sb.Remove(m.Index, m.Length).Insert(m.Index, replacement));
        }

        /// <summary>
        /// Hands each whole-word match of the name, from the last to the first, to the converter.
        /// </summary>
        private static void ReplaceTokenWithMatch(StringBuilder sb, string name, Action<Match> replacementConverter)
        {
            foreach (var match in Regex.Matches(sb.ToString(), @"(?<![\w.])" + Regex.Escape(name) + @"\b").Cast<Match>().Reverse())
                replacementConverter(match);
        }


        /// <summary>
        /// Changes the ValbeZa specific methods. Changes the AlroniaScript methods.
        /// </summary>
        /// <param name="sourceScript">The source script</param>
        /// <returns>Script with new methods.</returns>
        private string replaceValbeZaMethods(string sourceScript)
        {
            var sb = new StringBuilder(sourceScript);
            ReplaceNamespace(sb, "AlroniaScript", "ValbeZa.UserCode");
            ReplaceFieldWriteAccess(sb, "Value");
            RemoveGetValueIndex(sb);
            return sb.ToString();
        }

        private static void ReplaceNamespace(StringBuilder sb, string oldNamespace, string newNamespace)
        {
            var text = Regex.Replace(sb.ToString(), @"^(\s*(?:using|namespace)\s+)" + Regex.Escape(oldNamespace) + @"(?:\.\w+)*\b", "$1" + newNamespace, RegexOptions.Multiline);
            sb.Clear().Append(text);
        }

        /// <summary>
        /// "field = value;" becomes "field.Set(value);": a series is written through Set.
        /// </summary>
        private static void ReplaceFieldWriteAccess(StringBuilder sb, string fieldName)
        {
            var text = Regex.Replace(sb.ToString(), @"(?<![\w.])" + Regex.Escape(fieldName) + @"\s*=(?!=)\s*([^;]+);", fieldName + ".Set($1);");
            sb.Clear().Append(text);
        }

        /// <summary>
        /// "series.GetValue(n)" becomes "series[n]".
        /// </summary>
        private static void RemoveGetValueIndex(StringBuilder sb)
        {
            var text = Regex.Replace(sb.ToString(), @"\.GetValue\(([^()]*)\)", "[$1]");
            sb.Clear().Append(text);
        }

        /// <summary>
        /// Gets an code elements list.
        /// </summary>
        /// <param name="filePath"><see cref="String"/>Path of file.</param>
        /// <returns><see cref="System.Collections.Generic.List{String}"/>List of code elements.</returns>
        private List<string> getCodeElementsList(string filePath)
        {
            // The names the script declares itself (classes, methods, properties, fields), which keep their name.
            return Regex.Matches(File.ReadAllText(filePath), @"\b(?:class|void|int|double|bool|string|DataSeries)\s+(\w+)")
                .Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
        }

        private bool IsInCodeElementsList(string token)
        {
            return _codeElements.Contains(token);
        }

        /// <summary>
        /// Puts the script's usings, each once and with the ValbeZa ones, at its top; a broker's namespace goes.
        /// </summary>
        private void MergeUsingDeclarations(StringBuilder sb, List<string> brokerNames)
        {
            var usingRegex = new Regex(@"^\s*using\s+([\w.]+)\s*;\s*$\n?", RegexOptions.Multiline);
            var text = sb.ToString();
            var usings = usingRegex.Matches(text).Cast<Match>().Select(m => m.Groups[1].Value)
                .Concat(new[] { "ValbeZa.API", "ValbeZa.Custom", "ValbeZa.Plugins" })
                .Where(u => !brokerNames.Any(b => u.Split('.').Contains(b))).Distinct();
            sb.Clear();
            foreach (var u in usings)
                sb.AppendFormat("using {0};", u).AppendLine();
            sb.Append(usingRegex.Replace(text, string.Empty));
        }
        #endregion Methods
    }
}
