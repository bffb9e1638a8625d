/*
 * Pairs a template item with the version string it is stored under.
 */
using ValbeZa.Plugins;

namespace ValbeZa.TemplateManager
{
    public class Template
    {
        public TemplateItem TemplateItem { get; set; }
        public string Version { get; set; }
    }
}
