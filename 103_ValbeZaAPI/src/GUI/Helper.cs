using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CSharp;

namespace ValbeZa.API.GUI
{
    public static class Helper
    {
        private static readonly CSharpCodeProvider _codeProvider;

        /// <summary>
        /// If the code provider cannot be created, the exception is swallowed and _codeProvider
        /// stays null.
        /// </summary>
        static Helper()
        {
            try
            {
                _codeProvider = new CSharpCodeProvider();
            }
            catch (Exception)
            {
            }
        }


        public static bool ValidName(string name)
        {
            return ValidName(name, true);
        }

        /// <summary>
        /// A name is valid when it is a C# identifier (checked by the code provider when asked and there is one).
        /// </summary>
        public static bool ValidName(string name, bool checkByCodeProvider)
        {
            if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_') || !name.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                return false;
            return !checkByCodeProvider || _codeProvider == null || _codeProvider.IsValidIdentifier(name);
        }

        /// <summary>
        /// The inputs have valid, distinct names and defaults of their types; null or no inputs pass.
        /// </summary>
        internal static bool CheckInputParameters(IEnumerable<IndicatorWizard.InputParameter> inputParameters)
        {
            var inputs = (inputParameters ?? Enumerable.Empty<IndicatorWizard.InputParameter>()).ToList();
            return inputs.All(x => ValidName(x.Name) && IndicatorWizard.AppHelper.IsSystemResponding(x.InputType, x.Default))
                && Distinct(inputs.Select(x => x.Name));
        }

        /// <summary>
        /// The levels have names, distinct ones.
        /// </summary>
        internal static bool CheckOscilatorParameters(IEnumerable<IndicatorWizard.OscilatorParameter> oscilatorParameters)
        {
            var levels = (oscilatorParameters ?? Enumerable.Empty<IndicatorWizard.OscilatorParameter>()).ToList();
            return levels.All(x => !string.IsNullOrWhiteSpace(x.Name)) && Distinct(levels.Select(x => x.Name));
        }

        /// <summary>
        /// The plots have names, distinct ones.
        /// </summary>
        internal static bool CheckPlotParameters(IEnumerable<IndicatorWizard.PlotsParam> plotsParameters)
        {
            var plots = (plotsParameters ?? Enumerable.Empty<IndicatorWizard.PlotsParam>()).ToList();
            return plots.All(x => !string.IsNullOrWhiteSpace(x.Name)) && Distinct(plots.Select(x => x.Name));
        }

        private static bool Distinct(IEnumerable<string> names)
        {
            var list = names.ToList();
            return list.Distinct(StringComparer.OrdinalIgnoreCase).Count() == list.Count;
        }
    }
}
