namespace ValbeZa.API
{
    using ValbeZa.ScriptControl;
    using ICSharpCode.SharpDevelop.Dom;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using ValbeZa.Plugins.Utils;

    /// <summary>
    /// Code file generator.
    /// </summary>
    internal sealed class CodeFileGenerator
    {
        #region Constants

        /// <summary>
        /// Constant of generated region name.
        /// </summary>
        public const string GeneratedRegion = "ValbeZa Automaticaly Generated Code. Do not change it manually";

        /// <summary>
        /// Constant of check region name.
        /// </summary>
        public const string GeneratedRegionCheck = "ValbeZa Automaticaly Generated Code.";

        #endregion

        #region Fields

        /// <summary>
        /// A field of the parser used by this instance.
        /// </summary>
        private Parser parser;

        /// <summary>
        /// A field of the compolation unit used by this instance.
        /// </summary>
        private ICompilationUnit compilationUnit;

        /// <summary>
        /// A field of the type stack.
        /// </summary>
        private readonly Dictionary<IClass, Pair<string, List<GeneratedDescriptor>>> typeStack
            = new Dictionary<IClass, Pair<string, List<GeneratedDescriptor>>>();

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a string value that indicates a user code assembly.
        /// </summary>
        public string GetUserCodeAssemblyInfoFile()
        {
            return null;
        }

        /// <summary>
        /// Return a string value that represents a common indicator info file.
        /// </summary>
        /// <param name="emptyIndicators">A collection of empty indicators needed to be registered.</param>
        public string GetCommonIndicatorFile(IEnumerable<EmptyIndicatorInfo> emptyIndicators)
        {
            return null;
        }

        private static void AppendIndicator(StringBuilder a, IEnumerable<EmptyIndicatorInfo> emptyIndicators)
        {
            // The artificial placeholder is always registered first, even when the collection is
            // empty.
            a.AppendLine("\t\t\tthis.AddEmptyIndicator(\"__artificial_indicator\");");
            // Aliases are written into string literals as given.
            foreach (EmptyIndicatorInfo indicator in emptyIndicators)
                a.AppendFormat("\t\t\tthis.AddEmptyIndicator(\"{0}\");", indicator.Alias).AppendLine();
        }

        /// <summary>
        /// Returns a string value that represents a common strategy info file.
        /// </summary>
        /// <param name="emptyIndicators">A collection of empty indicators needed to be registered.</param>
        public string GetCommonStrategyFile(IEnumerable<EmptyIndicatorInfo> emptyIndicators)
        {
            return null;
        }

        /// <summary>
        /// Returns a string value that represents a common column info file.
        /// </summary>
        /// <param name="emptyIndicators">A collection of empty indicators needed to be registered.</param>
        public string GetCommonColumnFile(IEnumerable<EmptyIndicatorInfo> emptyIndicators)
        {
            return null;
        }

        private static void AppendColumn(StringBuilder a, IEnumerable<EmptyIndicatorInfo> emptyIndicators)
        {
            // As with indicators, the artificial placeholder column always comes first.
            a.AppendLine("\t\t\tthis.AddEmptyColumn(\"__artificial_indicator_column\");");
            foreach (EmptyIndicatorInfo indicator in emptyIndicators)
                a.AppendFormat("\t\t\tthis.AddEmptyColumn(\"{0}\");", indicator.Alias).AppendLine();
        }

        /// <summary>
        /// Return a string value that represents a common scans file.
        /// </summary>
        /// <param name="emptyIndicators">A collection of empty indicators needed to be registered.</param>
        public string GetCommonScansFile(IEnumerable<EmptyIndicatorInfo> emptyIndicators)
        {
            return null;
        }

        /// <summary>
        /// Return a string value that represents a common scripted condition file.
        /// </summary>
        /// <param name="emptyIndicators">A collection of empty indicators needed to be registered.</param>
        public string GetCommonScriptedConditionFile(IEnumerable<EmptyIndicatorInfo> emptyIndicators)
        {
            return null;
        }

       /// <summary>
        /// Returns a string value that reprefsents a specify file content prepared for compilation.
        /// </summary>
        /// <param name="fileContent">A file content.</param>
        /// <param name="useStub">True if is stub.</param>
        /// <param name="appendUsings">True, if needed to append usings.</param>
        public string PrepareIndicator2Compilation(ref string fileContent, bool useStub = true, bool appendUsings = true)
        {
            // When appendUsings is false the content is returned untouched; otherwise the ref
            // argument receives the generated content.
            if (appendUsings) fileContent = Generate(fileContent, useStub, appendUsings);
            return fileContent;
        }

        /// <summary>
        /// Returns a string value that reprefsents a specify file content prepared for generation.
        /// </summary>
        /// <param name="fileContent">A file content.</param>
        public IEnumerable<IClass> PrepareIndicator2Generation(ref string fileContent)
        {
            // The parser is created on first use and reused by later calls on this instance.
            if (parser == null)
                parser = new Parser();

            // The long generated-region header is shortened to "#region GeneratedCode", and the
            // redundant TradingDirection cast is stripped, before parsing.
            fileContent = fileContent
                .Replace(string.Format("#region {0}", GeneratedRegion), "#region GeneratedCode")
                .Replace(@"return (TradingDirection)TradingDirection.Direction;", @"return TradingDirection.Direction;");

            // Empty content returns an empty array without invoking the parser. Otherwise the
            // parser may replace compilationUnit through the ref argument.
            return string.IsNullOrEmpty(fileContent) ? new IClass[0] : parser.Generation(fileContent, ref compilationUnit);
        }

        /// <summary>
        /// Returns a boolean value that indicates when specify class is custome-user type.
        /// </summary>
        /// <param name="class">A class to check.</param>
        public bool IsCustomUserType(IClass @class)
        {
            return true;
        }

        /// <summary>
        /// Return a string value that reprefsents a specify file content prepared for generation.
        /// </summary>
        /// <param name="classDef">A class definition.</param>
        /// <param name="parent">A parent codeFileGenerator.</param>
        /// <param name="useStub">True if is stub.</param>
        public string Generate(IClass classDef, Tuple<IClass, CodeFileGenerator> parent, bool useStub = true)
        {
            return null;
        }

        /// <summary>
        /// Return a string value that reprefsents a specify file content prepared for generation.
        /// </summary>
        /// <param name="content">A file content.</param>
        /// <param name="useStub">True if is stub.</param>
        public string Generate(string content, bool useStub = true, bool appendUsings = true, Dictionary<IClass, string> classes = null)
        {
            return null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Appends a user code region.
        /// </summary>
        /// <param name="x">A string builder to append.</param>
        private void AppendGeneratedRegion(StringBuilder x)
        {
            // Writes the same header that PrepareIndicator2Generation shortens before parsing.
            x.AppendFormat(@"#region {0}", GeneratedRegion).AppendLine();
        }

        /// <summary>
        /// Registers the members of a class.
        /// </summary>
        /// <param name="ci">A class to append.</param>
        /// <param name="a">A string builder to append.</param>
        private void AppendClassMembers(IClass ci, StringBuilder a, bool contents = true)
        {
            // Each class is registered once with kind "class" and an empty descriptor list, so
            // repeated calls do not duplicate entries.
            if (!typeStack.ContainsKey(ci))
                typeStack.Add(ci, new Pair<string, List<GeneratedDescriptor>>("class", new List<GeneratedDescriptor>()));
            ExtractPublicMembers(ci);
        }

        /// <summary>
        /// Registers the methods of a class.
        /// </summary>
        /// <param name="ci">A class to append.</param>
        /// <param name="a">A string builder to append.</param>
        private void AppendClassMethods(IClass ci, StringBuilder a, bool contents = true)
        {
            // Same once-only registration as AppendClassMembers.
            if (!typeStack.ContainsKey(ci))
                typeStack.Add(ci, new Pair<string, List<GeneratedDescriptor>>("class", new List<GeneratedDescriptor>()));
            ExtractPublicMembers(ci);
        }

        /// <summary>
        /// Registers the nested classes of a class.
        /// </summary>
        /// <param name="ci">A class to append.</param>
        /// <param name="a">A string builder to append.</param>
        private void AppendClassClasses(IClass ci, StringBuilder a, bool contents = true)
        {
            // Same once-only registration as AppendClassMembers.
            if (!typeStack.ContainsKey(ci))
                typeStack.Add(ci, new Pair<string, List<GeneratedDescriptor>>("class", new List<GeneratedDescriptor>()));
            ExtractPublicMembers(ci);
        }

        private void ExtractPublicMembers(IClass item, IList<GeneratedDescriptor> descriptors = null)
        {
            // Walks inner classes recursively, passing the same descriptor list down to every
            // level.
            foreach (IClass subclass in item.InnerClasses)
                ExtractPublicMembers(subclass, descriptors);
        }

        /// <summary>
        /// Appends a class signature.
        /// </summary>
        /// <param name="a">A class to append.</param>
        /// <returns>A string value that respresents a specify class.</returns>
        private static string GetSignature(IClass a)
        {
            // For "My.Ns.Foo" this yields "[Strategy(\"Foo\", typeof(My.Ns.Foo))]" with a leading
            // tab.
            string typeFullName = a.FullyQualifiedName;
            string className = GetUserClassName(typeFullName);

            return string.Format("\t[Strategy(\"{0}\", typeof({1}))]", className, typeFullName);
        }

        /// <summary>
        /// Returns a real user class name.
        /// </summary>
        /// <param name="a">A source name.</param>
        /// <returns>A real user class name.</returns>
        private static string GetUserClassName(string a)
        {
            // Only the last dotted segment is kept, e.g. "A.B.BasePlotstyle2" becomes
            // "PlotStyle2". The three base plot styles map to their user-facing names whether or
            // not the name is qualified.
            if (a.Contains("."))
            {
                string split = a.Split(new[] { '.' }).Last();
                switch (split)
                {
                    case "BasePlotstyle1": return "PlotStyle1";
                    case "BasePlotstyle2": return "PlotStyle2";
                    case "BasePlotstyle3": return "PlotStyle3";
                }
                return split;
            }

            switch (a)
            {
                case "BasePlotstyle1": return "PlotStyle1";
                case "BasePlotstyle2": return "PlotStyle2";
                case "BasePlotstyle3": return "PlotStyle3";
            }
            return a;
        }

        #endregion

        #region Nested Type Methods

        private void AppendNestedType(ICSharpCode.SharpDevelop.Dom.IClass a, System.Text.StringBuilder b)
        {
            // Nested classes, methods and members are processed in that order, wrapped in a region
            // named after the type.
            b.AppendLine().AppendLine("\t#region Nested Type: " + a.Name);
            AppendClassClasses(a, b, false);
            AppendClassMethods(a, b, false);
            AppendClassMembers(a, b, false);
            b.AppendLine().AppendLine("\t#endregion");
        }

        private void AppendClassBody(IClass a, StringBuilder b, bool contents)
        {
        }

        #endregion

        /// <summary>
        /// Immutable record of one generated member: its name, signature and return type.
        /// </summary>
        private class GeneratedDescriptor
        {
            public readonly string Name;
            public readonly string Signature;
            public readonly IReturnType ReturnType;

            public GeneratedDescriptor(string name, string signature, IReturnType returnType)
            {
                Name = name;
                Signature = signature;
                ReturnType = returnType;
            }
        }
    }
}
