/*
 * Groups a package's contents into lists of item strings by module kind; each list stays null
 * until it is set.
 */
using System.Collections.Generic;

namespace ValbeZa.Core.Packages
{

    public partial class PackageContent
    {
        public List<string> Indicators { get; set; }
        public List<string> Conditions { get; set; }
        public List<string> ScriptedConditions { get; set; }
        public List<string> Strategies { get; set; }
        public List<string> Workspaces { get; set; }
        public List<string> Templates { get; set; }
    }
}
