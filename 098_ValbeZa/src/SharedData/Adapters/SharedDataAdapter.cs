using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SharedData.Adapters
{
    /// <summary>
    /// Adapter for shared chart analyses recognised by their file name.
    /// </summary>
    internal class SharedDataAdapter : SharedData.Base.SharedInstrumentDataBase
    {
        /// <summary>
        /// Matches names like "My Analysis (i) (t).xanalysis"; group i takes the first
        /// parenthesised part and t the second, and the prefix may hold only word characters and
        /// spaces.
        /// </summary>
        private static readonly Regex AnalysisFileNamePattern = new Regex("^[\\w\\s]*Analysis \\((?<i>.+)\\) \\((?<t>.+)\\)\\.xanalysis$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public override int RevisionVersion{get => 1;}
        public override Task ProcessSharedDataAsync(IChart chart) => null;
        public override string ToString(){return null;}
        internal static SharedDataAdapter CreateAdapter
        (ICore core,ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaDocument document)
        {
            return null;
        }
    }
}
