using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.TemplateManager
{
    using System.Threading.Tasks;

    public sealed class TemplateManager : PluginBaseImpl, ITemplateManager
    {
        private class TemplateEntry
        {
            public readonly TemplateItem Template;
            public readonly string CategoryName;
            public readonly string TemplateName;

            public TemplateEntry(string templateName, string categoryName, TemplateItem template)
            {
                this.TemplateName = templateName;
                this.CategoryName = categoryName;
                this.Template = template;
            }
        }

        public string TemplateExt { get; }

        private static readonly string TemplatesFolderName = "templates";
        private static readonly string PredefinedFolderName = "PreDefined";
        private static readonly char UrlSeparator = '/';

        internal readonly Guid pluginId;
        private readonly char subCategorySeparator;
        private readonly Dictionary<string, OrderedList<string>> templateNamesByCategory = new Dictionary<string, OrderedList<string>>();
        private readonly Dictionary<string, TemplateEntry> templateEntries = new Dictionary<string, TemplateEntry>();
        private readonly Dictionary<string, TemplateItem> templatesByPath = new Dictionary<string, TemplateItem>();
        private readonly Dictionary<string, TemplateCategory> predefinedCategories = new Dictionary<string, TemplateCategory>();
        private readonly TimeSpan refreshDelay;
        private FileSystemWatcher watcher;
        private DateTime lastChange;
        private XmlSerializer serializer;
        private volatile bool isRefreshing;
        private EventHandler templatesChanged;
        private EventHandler<TemplateEventArgs> templateSaving;

        public override Guid Id
        {
            get
            {
                return this.pluginId;
            }
        }

        public override string Name { get; }

        public override string Description { get; }
        public override void Init(ICore core)
        {
        }

        public override void Load()
        {
        }

        private void ReloadTemplates(bool force = false)
        {
        }

        private void StartWatcher()
        {
        }

        private void OnTemplateFileChanged(object sender, FileSystemEventArgs e)
        {
        }

        public override void Unload()
        {
        }

        public string SubCategorySeparator { get; }

        public string RefreshTemplates()
        {
            return null;
        }

        public async Task RefreshPredefinedTemplatesAsync()
        {
        }

        public string GetTemplateRelativePath(TemplateCategory category, TemplateItem template)
        {
            return null;
        }

        private void OnTemplatesChanged()
        {
        }

        public string GetDefaultTemplateName(string category)
        {
            return null;
        }

        public bool IsValidName(string templateName)
        {
            return true;
        }

        public bool IsPredefined(string templateName)
        {
            return true;
        }

        /// <summary>
        /// Lazily yields the predefined category and template name when a predefined template
        /// matches, then the sub-category segments of the first cached template with that name,
        /// then every template name in the category. All three parts can appear in one sequence.
        /// </summary>
        public IEnumerable<string> GetTemplateCategoryTree(string categoryName, string templateName)
        {
            List<string> templateNames;
            TemplateItem template;
            var predefinedCategory = this.GetPredefinedTemplates(categoryName);
            if (predefinedCategory != null)
            {
                template = predefinedCategory.Templates.FirstOrDefault(t => t.Name == templateName);
                // The name check repeats the FirstOrDefault predicate, so only the null test
                // decides here.
                if (template != null && template.Name == templateName)
                {
                    yield return predefinedCategory.Name;
                    yield return template.Name;
                }
            }

            if (this.templatesByPath != null)
            {
                // Paths in templatesByPath start with the category and the separator, as in
                // GetTemplateByRelativePath. The prefix is stripped only when it matches exactly,
                // with ordinal comparison.
                var categoryPrefix = categoryName + this.SubCategorySeparator;
                // Searches all cached templates by name across every category, not only
                // categoryName. The first match wins if two categories share a name.
                template = this.templatesByPath.Values.FirstOrDefault(t => t.Name == templateName);
                if (template != null)
                {
                    var relativePath = template.RelativePath;
                    if (relativePath.StartsWith(categoryPrefix, StringComparison.Ordinal))
                    {
                        relativePath = relativePath.Substring(categoryPrefix.Length);
                    }

                    // Each segment before a separator is yielded as a sub-category. The text after
                    // the last separator is never yielded. For "Sub1/Sub2/Name" with '/', this
                    // yields "Sub1" then "Sub2".
                    var separatorIndex = relativePath.IndexOf(subCategorySeparator);
                    while (separatorIndex >= 0)
                    {
                        var subCategory = relativePath.Substring(0, separatorIndex);
                        yield return subCategory;
                        relativePath = relativePath.Substring(separatorIndex + 1);
                        separatorIndex = relativePath.IndexOf(subCategorySeparator);
                    }
                }
            }

            // The call is deferred until the enumerator reaches this point, so it reads the
            // category list as it is then.
            templateNames = this.GetTemplates(categoryName).ToList();

            foreach (var name in templateNames)
            {
                yield return name;
            }
        }

        /// <summary>
        /// Returns a copy of the names, so callers can enumerate while the cache changes. An
        /// unknown category gives an empty sequence rather than null.
        /// </summary>
        public IEnumerable<string> GetTemplates(string category)
        {
            OrderedList<string> names;
            if (!this.templateNamesByCategory.TryGetValue(category, out names))
            {
                return Enumerable.Empty<string>();
            }

            return names.ToList();
        }

        /// <summary>
        /// Returns null for a category with no predefined templates loaded.
        /// </summary>
        public TemplateCategory GetPredefinedTemplates(string categoryName)
        {
            TemplateCategory category;
            if (!this.predefinedCategories.TryGetValue(categoryName, out category))
            {
                return null;
            }

            return category;
        }

        /// <summary>
        /// The lookup key is the category name, then SubCategorySeparator, then the relative path.
        /// It returns null when nothing is cached under that key, and it does not read from disk.
        /// </summary>
        public TemplateItem GetTemplateByRelativePath(string categoryName, string relativePath)
        {
            TemplateItem template;
            this.templatesByPath.TryGetValue(categoryName + this.SubCategorySeparator + relativePath, out template);
            return template;
        }

        public event EventHandler TemplatesChanged
        {
            add
            {
                this.templatesChanged += value;
            }
            remove
            {
                this.templatesChanged -= value;
            }
        }

        public event EventHandler<TemplateEventArgs> TemplateSaving
        {
            add
            {
                this.templateSaving += value;
            }
            remove
            {
                this.templateSaving -= value;
            }
        }

        public void RegisterTemplateCategory(string category)
        {
        }

        public void MigrateTemplateCategory(string templateCategory, string obsoleteTemplateCategory)
        {
        }

        private string GetTemplatesDirectory()
        {
            return null;
        }

        private string GetPredefinedDirectory()
        {
            return null;
        }

        private string GetCategoryDirectory(string category)
        {
            return null;
        }

        /// <summary>
        /// A null default name is passed straight on to LoadTemplate.
        /// </summary>
        public TemplateItem LoadDefaultTemplate(string category)
        {
            var defaultName = this.GetDefaultTemplateName(category);
            return this.LoadTemplate(category, defaultName);
        }

        /// <summary>
        /// The cache is checked first, and a cached template is returned without touching the file.
        /// Any failure while resolving the path, reading or deserializing gives null instead of an
        /// exception.
        /// </summary>
        public TemplateItem LoadTemplate(string category, string name)
        {
            var template = this.FindTemplate(category, name);
            if (template != null)
            {
                return template;
            }

            try
            {
                var filePath = this.GetTemplateFilePath(category, name);
                if (filePath == null)
                {
                    return null;
                }

                using (var reader = new StreamReader(filePath))
                {
                    // The file holds a Template wrapper, and only its TemplateItem is returned and
                    // cached.
                    template = ((Template)this.GetSerializer().Deserialize(reader)).TemplateItem;
                }

                // Only templates read successfully from disk are cached, so later calls for this
                // name skip the file.
                this.CacheTemplate(category, name, template);
                return template;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void DeleteTemplate(string category, string name)
        {
            this.DeleteTemplateCore(category, name, false);
        }

        private void DeleteTemplateCore(string category, string name, bool silent)
        {
        }

        public void RenameTemplate(string category, string oldName, string newName)
        {
        }

        /// <summary>
        /// When no default name is configured, the name comes from TemplateItem.GetDefaultName for
        /// the category.
        /// </summary>
        public void SaveDefaultTemplate(string category, TemplateItem template)
        {
            var defaultName = this.GetDefaultTemplateName(category) ?? TemplateItem.GetDefaultName(category);
            this.SaveTemplate(category, defaultName, template);
        }

        public void SaveTemplate(string category, string name, TemplateItem template)
        {
        }

        private XmlSerializer GetSerializer()
        {
            return null;
        }

        private void RegisterType(Type type)
        {
        }

        private void OnTemplateSaving(TemplateEventArgs e)
        {
        }

        private string GetTemplateFilePath(string category, string name)
        {
            return null;
        }

        private static string CombineUrl(string baseUri, string path)
        {
            return null;
        }

        private async Task<TemplateCategory> LoadCategoryAsync(TemplateCategoryConfiguration templateCategory, string templatesBaseUri, string localPath)
        {
            return null;
        }

        private async Task<IEnumerable<TemplateItem>> LoadTemplatesAsync(IEnumerable<TemplateConfiguration> templates, string categoryBaseUri, string categoryLocalPath)
        {
            return null;
        }

        private async Task<TemplateItem> UpdateTemplateAsync(string name, string currentVersion, string categoryLocalPath, string url)
        {
            return null;
        }

        private void CacheTemplate(string category, string name, TemplateItem template)
        {
        }

        private async Task<Template> DownloadTemplateAsync(string downloadUrl, string name)
        {
            return null;
        }

        private Template ReadTemplate(string category, string name)
        {
            return null;
        }

        private TemplateItem FindTemplate(string category, string name)
        {
            return null;
        }

        private TemplateItem FindPredefinedTemplate(TemplateCategory category, string categoryName, string name)
        {
            return null;
        }

        private void OnRefreshCompleted(IAsyncOperation operation)
        {
        }

        private void ReportStatus(object sender, string message)
        {
        }
    }
}
