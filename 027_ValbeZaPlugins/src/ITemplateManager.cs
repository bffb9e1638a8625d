/*
 * Templates are stored per category and name: ITemplatable objects give and take a TemplateItem,
 * and the manager plugin registers and migrates categories, lists, loads, saves, renames and
 * deletes named or default templates.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface ITemplatable
    {
        void ApplyTemplate(TemplateItem template);
        TemplateItem GetTemplate();
    }

    public interface ITemplateManager : IPlugin
    {
        string TemplateExt { get; }

        void RegisterTemplateCategory(string category);

        /// <summary>
        /// Takes the current category and the obsolete one it migrates from.
        /// </summary>
        void MigrateTemplateCategory(string templateCategory, string obsoleteTemplateCategory);

        string GetDefaultTemplateName(string category);

        bool IsValidName(string templateName);

        IEnumerable<string> GetTemplates(string category);

        TemplateItem LoadTemplate(string category, string name);

        TemplateItem LoadDefaultTemplate(string category);

        void SaveTemplate(string category, string name, TemplateItem template);

        void SaveDefaultTemplate(string category, TemplateItem template);

        void DeleteTemplate(string category, string name);

        void RenameTemplate(string category, string oldName, string newName);

        /// <summary>
        /// Exposes a TemplateSaving event with TemplateEventArgs.
        /// </summary>
        event System.EventHandler<TemplateEventArgs> TemplateSaving;

        string RefreshTemplates();
    }
}
