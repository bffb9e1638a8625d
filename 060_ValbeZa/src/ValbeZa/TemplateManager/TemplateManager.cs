/*
 * Keeps user templates as XML files under a "templates" folder in the user directory, with one
 * folder per registered category; each separator in a category or template name becomes a
 * sub-folder. Each registered category has a list of the template names found on disk. Templates
 * that have been loaded or saved are cached under the key "category/name". Predefined categories
 * are read from the "templates" configuration, and their files are downloaded into a "PreDefined"
 * sub-folder when their version changes. A FileSystemWatcher starts a delayed, forced reload
 * whenever template files change, and Load must run after Init because every folder path comes
 * from Core. The name lists and both caches share one lock, TemplatesChanged is raised after
 * reloads, saves and deletes, and TemplateSaving is raised before a file is written.
 */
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
        /// <summary>
        /// Cache record for one loaded or saved template, kept under its "category/name" key;
        /// lookups read only the template.
        /// </summary>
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

        /// <summary>
        /// Used both as the search pattern for template files and to strip the extension from file
        /// names, so reloads rely on its length.
        /// </summary>
        public string TemplateExt { get; }

        private static readonly string TemplatesFolderName = "templates";
        private static readonly string PredefinedFolderName = "PreDefined";
        private static readonly char UrlSeparator = '/';

        internal readonly Guid pluginId;
        /// <summary>
        /// The char form splits names and maps them to folders; the string form below joins cache
        /// keys, and both are built from the same value.
        /// </summary>
        private readonly char subCategorySeparator;
        /// <summary>
        /// Keys are the registered categories; values are names relative to the category folder,
        /// with sub-folders joined by the separator and compared case-insensitively. This
        /// dictionary is also the lock object for itself and for the two caches below.
        /// </summary>
        private readonly Dictionary<string, OrderedList<string>> templateNamesByCategory = new Dictionary<string, OrderedList<string>>();
        private readonly Dictionary<string, TemplateEntry> templateEntries = new Dictionary<string, TemplateEntry>();
        /// <summary>
        /// Holds the same keys as templateEntries but only the items; both are written together in
        /// CacheTemplate and removed together on delete.
        /// </summary>
        private readonly Dictionary<string, TemplateItem> templatesByPath = new Dictionary<string, TemplateItem>();
        /// <summary>
        /// Keyed by top-level predefined category name and locked on itself, separately from the
        /// user template lock.
        /// </summary>
        private readonly Dictionary<string, TemplateCategory> predefinedCategories = new Dictionary<string, TemplateCategory>();
        private readonly TimeSpan refreshDelay;
        private FileSystemWatcher watcher;
        /// <summary>
        /// Time stamp of the latest watcher event; a delayed reload runs only if no later event has
        /// replaced it.
        /// </summary>
        private DateTime lastChange;
        private XmlSerializer serializer;
        /// <summary>
        /// Volatile because watcher continuations run on thread-pool threads; a non-forced reload
        /// is skipped while this is set.
        /// </summary>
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

        /// <summary>
        /// Sets only fixed identity and settings; folders are not touched here because their paths
        /// depend on Core, which is set in Init.
        /// </summary>
        public TemplateManager()
        {
            this.pluginId = new Guid("6F1C2B7E-3D4A-4C55-9B0E-7A2D8E61C3F4");
            this.Name = "Template Manager";
            this.Description = "Saves, loads and shares templates by category";
            this.TemplateExt = ".template";
            this.subCategorySeparator = '/';
            this.SubCategorySeparator = this.subCategorySeparator.ToString();
            this.refreshDelay = TimeSpan.FromMilliseconds(500);
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            // The event is static, so the subscription is removed in Unload; a newly registered
            // item type drops the cached serializer.
            TemplateItem.RegisteredTypesChanged += this.RegisterType;
        }

        public override void Load()
        {
            base.Load();
            // The folder must exist before the reload scans it and before the watcher is created,
            // because FileSystemWatcher rejects a path that does not exist.
            Directory.CreateDirectory(this.GetTemplatesDirectory());
            this.ReloadTemplates(true);
            this.StartWatcher();
        }

        /// <summary>
        /// Reads the template names of every registered category from its folder; a forced reload
        /// also drops the cached templates, so they are read again from their files.
        /// </summary>
        private void ReloadTemplates(bool force = false)
        {
            if (this.isRefreshing && !force)
            {
                return;
            }

            this.isRefreshing = true;
            try
            {
                lock (this.templateNamesByCategory)
                {
                    if (force)
                    {
                        this.templateEntries.Clear();
                        this.templatesByPath.Clear();
                    }

                    // The keys are copied because the loop assigns to the same dictionary, which
                    // would otherwise invalidate the enumerator.
                    foreach (var category in this.templateNamesByCategory.Keys.ToList())
                    {
                        // A fresh list is built and swapped in, so names of deleted files
                        // disappear; a category without a folder ends up with an empty list.
                        var names = new OrderedList<string>(StringComparer.OrdinalIgnoreCase);
                        var directory = this.GetCategoryDirectory(category);
                        if (Directory.Exists(directory))
                        {
                            foreach (var file in Directory.GetFiles(directory, "*" + this.TemplateExt, SearchOption.AllDirectories))
                            {
                                // Example: folder "...\templates\Charts" and file
                                // "...\Charts\Line\Red.template" give "Line\Red.template", then
                                // "Line\Red", then the stored name "Line/Red".
                                var relative = file.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar);
                                relative = relative.Substring(0, relative.Length - this.TemplateExt.Length);
                                names.Add(relative.Replace(Path.DirectorySeparatorChar, this.subCategorySeparator));
                            }
                        }

                        this.templateNamesByCategory[category] = names;
                    }
                }
            }
            finally
            {
                // Reset in finally so that a failing scan does not block later non-forced reloads.
                this.isRefreshing = false;
            }

            this.OnTemplatesChanged();
        }

        private void StartWatcher()
        {
            // The watcher covers the whole templates folder, including PreDefined, so downloads
            // and the manager's own saves also start a reload.
            this.watcher = new FileSystemWatcher(this.GetTemplatesDirectory(), "*" + this.TemplateExt)
            {
                IncludeSubdirectories = true
            };
            this.watcher.Changed += this.OnTemplateFileChanged;
            this.watcher.Created += this.OnTemplateFileChanged;
            this.watcher.Deleted += this.OnTemplateFileChanged;
            // RenamedEventArgs derives from FileSystemEventArgs, so one handler serves all four
            // events.
            this.watcher.Renamed += this.OnTemplateFileChanged;
            this.watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Files changed outside the program are read again once the changes have settled for the
        /// refresh delay.
        /// </summary>
        private void OnTemplateFileChanged(object sender, FileSystemEventArgs e)
        {
            // This debounces the reload. Example: events at 0 ms and 200 ms; the first
            // continuation runs at 500 ms, sees the newer stamp and skips, and the second reloads
            // once at 700 ms.
            var change = DateTime.UtcNow;
            this.lastChange = change;
            Task.Delay(this.refreshDelay).ContinueWith(_ =>
            {
                if (this.lastChange == change)
                {
                    // Forced so that it is not skipped and so the caches drop templates whose
                    // files were edited outside the program.
                    this.ReloadTemplates(true);
                }
            });
        }

        public override void Unload()
        {
            TemplateItem.RegisteredTypesChanged -= this.RegisterType;
            if (this.watcher != null)
            {
                // Raising is turned off before disposal so no further callbacks are queued.
                this.watcher.EnableRaisingEvents = false;
                this.watcher.Dispose();
                this.watcher = null;
            }

            base.Unload();
        }

        public string SubCategorySeparator { get; }

        /// <summary>
        /// Reads the templates again and returns the folder they were read from.
        /// </summary>
        public string RefreshTemplates()
        {
            this.ReloadTemplates(true);
            return this.GetTemplatesDirectory();
        }

        /// <summary>
        /// Brings the predefined templates that the "templates" configuration lists up to date in the
        /// predefined folder; templates whose version is current are read from there.
        /// </summary>
        public async Task RefreshPredefinedTemplatesAsync()
        {
            // Before Init there is no Core, and the predefined categories are left unchanged.
            var configurationManager = this.Core?.ConfigurationManager;
            if (configurationManager == null)
            {
                return;
            }

            var text = await configurationManager.GetConfigurationAsync("templates", TimeSpan.FromDays(1));
            // A missing or empty configuration keeps the predefined categories already loaded.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            TemplatesConfiguration configuration;
            using (var reader = new StringReader(text))
            {
                // Malformed XML throws InvalidOperationException, which propagates to the caller.
                configuration = (TemplatesConfiguration)new XmlSerializer(typeof(TemplatesConfiguration)).Deserialize(reader);
            }

            if (!configuration.Enabled || configuration.DefaultTemplates?.Categories == null)
            {
                return;
            }

            foreach (var categoryConfiguration in configuration.DefaultTemplates.Categories)
            {
                // Categories load one after another; each replaces the entry with the same name,
                // while entries absent from the configuration stay in the dictionary.
                var category = await this.LoadCategoryAsync(categoryConfiguration, configuration.DefaultTemplates.BaseUri, this.GetPredefinedDirectory());
                // The lock covers only the assignment; the await above cannot sit inside a lock.
                lock (this.predefinedCategories)
                {
                    this.predefinedCategories[category.Name] = category;
                }
            }

            this.OnTemplatesChanged();
        }

        /// <summary>
        /// The path of a template below its top category: the names of the sub-categories on the way
        /// and the template's name, joined by the separator.
        /// </summary>
        public string GetTemplateRelativePath(TemplateCategory category, TemplateItem template)
        {
            var parts = new List<string> { template.Name };
            // The loop stops at the top category, which has no parent, so its name is left out.
            // Example: Charts > Line > template "Red" gives the parts ["Line", "Red"] and the path
            // "Line/Red".
            for (var current = category; current != null && current.ParentCategory != null; current = current.ParentCategory)
            {
                parts.Insert(0, current.Name);
            }

            return string.Join(this.SubCategorySeparator, parts);
        }

        private void OnTemplatesChanged()
        {
            this.templatesChanged?.Invoke(this, EventArgs.Empty);
        }

        public string GetDefaultTemplateName(string category)
        {
            return TemplateItem.GetDefaultName(category);
        }

        /// <summary>
        /// A name is valid when it is not empty and every part between separators can be a file name.
        /// </summary>
        public bool IsValidName(string templateName)
        {
            if (string.IsNullOrWhiteSpace(templateName))
            {
                return false;
            }

            // Example: "Line/Red" is valid, while "Line//Red" and "Line/ /Red" fail because one
            // part is empty after trimming.
            return templateName.Split(this.subCategorySeparator)
                .All(part => part.Trim().Length > 0 && part.IndexOfAny(Path.GetInvalidFileNameChars()) < 0);
        }

        public bool IsPredefined(string templateName)
        {
            lock (this.predefinedCategories)
            {
                // Searches every predefined category tree, including sub-categories, by template
                // name alone.
                return this.predefinedCategories.Values.Any(c => this.FindPredefinedTemplate(c, c.Name, templateName) != null);
            }
        }

        /// <summary>
        /// A lazy iterator: nothing below runs until it is enumerated. It yields the predefined
        /// category and template names when a top-level predefined template matches, then the
        /// sub-category segments of a cached template with that name, then every name in the
        /// category.
        /// </summary>
        public IEnumerable<string> GetTemplateCategoryTree(string categoryName, string templateName)
        {
            List<string> templateNames;
            TemplateItem template;
            var predefinedCategory = this.GetPredefinedTemplates(categoryName);
            if (predefinedCategory != null)
            {
                template = predefinedCategory.Templates.FirstOrDefault(t => t.Name == templateName);
                if (template != null && template.Name == templateName)
                {
                    yield return predefinedCategory.Name;
                    yield return template.Name;
                }
            }

            if (this.templatesByPath != null)
            {
                var categoryPrefix = categoryName + this.SubCategorySeparator;
                // Matches by name across all cached templates, whatever their category; the first
                // one found is used.
                template = this.templatesByPath.Values.FirstOrDefault(t => t.Name == templateName);
                if (template != null)
                {
                    var relativePath = template.RelativePath;
                    // Example: RelativePath "Charts/Line/Red" with category "Charts" becomes
                    // "Line/Red", and the loop below yields only "Line".
                    if (relativePath.StartsWith(categoryPrefix, StringComparison.Ordinal))
                    {
                        relativePath = relativePath.Substring(categoryPrefix.Length);
                    }

                    // Every segment before the last separator is yielded; the last segment, the
                    // template's own name, is not.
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

            templateNames = this.GetTemplates(categoryName).ToList();

            foreach (var name in templateNames)
            {
                yield return name;
            }
        }

        public IEnumerable<string> GetTemplates(string category)
        {
            OrderedList<string> names;
            // An unregistered category gives an empty sequence rather than an error.
            if (!this.templateNamesByCategory.TryGetValue(category, out names))
            {
                return Enumerable.Empty<string>();
            }

            // Returns a copy, so later reloads or saves do not change what the caller is
            // enumerating.
            return names.ToList();
        }

        public TemplateCategory GetPredefinedTemplates(string categoryName)
        {
            TemplateCategory category;
            // Null for a category that was not loaded from the configuration.
            if (!this.predefinedCategories.TryGetValue(categoryName, out category))
            {
                return null;
            }

            return category;
        }

        public TemplateItem GetTemplateByRelativePath(string categoryName, string relativePath)
        {
            TemplateItem template;
            // Uses the same "category/name" key as CacheTemplate, so it finds only templates
            // loaded or saved since the last forced reload; predefined templates are never in this
            // cache.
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
            lock (this.templateNamesByCategory)
            {
                // Registering the same category twice has no effect.
                if (this.templateNamesByCategory.ContainsKey(category))
                {
                    return;
                }

                this.templateNamesByCategory[category] = new OrderedList<string>(StringComparer.OrdinalIgnoreCase);
            }

            // Before Init the folder path is unknown; the forced reload in Load fills in
            // categories registered earlier.
            if (this.Core != null)
            {
                // A non-forced reload keeps the caches and is skipped while another reload is in
                // progress.
                this.ReloadTemplates();
            }
        }

        /// <summary>
        /// Moves the templates saved under a category's old name into its folder, keeping a template
        /// that already stands there under the same name.
        /// </summary>
        public void MigrateTemplateCategory(string templateCategory, string obsoleteTemplateCategory)
        {
            var obsoleteDirectory = this.GetCategoryDirectory(obsoleteTemplateCategory);
            if (!Directory.Exists(obsoleteDirectory))
            {
                return;
            }

            var directory = this.GetCategoryDirectory(templateCategory);
            foreach (var file in Directory.GetFiles(obsoleteDirectory, "*" + this.TemplateExt, SearchOption.AllDirectories))
            {
                // Example: obsolete folder "templates\Old" and file "Old\Sub\A.template" give the
                // target "templates\New\Sub\A.template".
                var target = Path.Combine(directory, file.Substring(obsoleteDirectory.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // When the target already exists, the old file is left in place and is removed
                // with the folder below.
                if (!File.Exists(target))
                {
                    File.Move(file, target);
                }
            }

            // The recursive delete also removes any files in the old folder that are not
            // templates.
            Directory.Delete(obsoleteDirectory, true);
            this.ReloadTemplates(true);
        }

        private string GetTemplatesDirectory()
        {
            // Requires Core; every folder path is built from here.
            return Path.Combine(this.Core.GetUserDirectory(), TemplatesFolderName);
        }

        private string GetPredefinedDirectory()
        {
            return Path.Combine(this.GetTemplatesDirectory(), PredefinedFolderName);
        }

        private string GetCategoryDirectory(string category)
        {
            // Example: category "Charts/Line" maps to "templates\Charts\Line".
            return Path.Combine(this.GetTemplatesDirectory(), category.Replace(this.subCategorySeparator, Path.DirectorySeparatorChar));
        }

        public TemplateItem LoadDefaultTemplate(string category)
        {
            var defaultName = this.GetDefaultTemplateName(category);
            return this.LoadTemplate(category, defaultName);
        }

        public TemplateItem LoadTemplate(string category, string name)
        {
            // The cache and the predefined templates are checked first; the file is read only when
            // both miss.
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
                    // The file holds the Template wrapper; only the item is kept, and the stored
                    // version is dropped.
                    template = ((Template)this.GetSerializer().Deserialize(reader)).TemplateItem;
                }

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

        /// <summary>
        /// When silent is true, TemplatesChanged is not raised.
        /// </summary>
        private void DeleteTemplateCore(string category, string name, bool silent)
        {
            var filePath = this.GetTemplateFilePath(category, name);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            lock (this.templateNamesByCategory)
            {
                // Both caches are cleared under the same key, so a later load reads from disk
                // again.
                this.templateEntries.Remove(category + this.SubCategorySeparator + name);
                this.templatesByPath.Remove(category + this.SubCategorySeparator + name);
                OrderedList<string> names;
                if (this.templateNamesByCategory.TryGetValue(category, out names))
                {
                    names.Remove(name);
                }
            }

            if (!silent)
            {
                this.OnTemplatesChanged();
            }
        }

        public void RenameTemplate(string category, string oldName, string newName)
        {
            if (!this.IsValidName(newName))
            {
                throw new ArgumentException("Invalid template name: " + newName, nameof(newName));
            }

            // LoadTemplate can return a cached or predefined instance, and its Name is changed in
            // place below.
            var template = this.LoadTemplate(category, oldName);
            if (template == null)
            {
                return;
            }

            template.Name = newName;
            // The new file is saved before the old one is deleted, so a failure while saving
            // leaves the old template on disk.
            this.SaveTemplate(category, newName, template);
            this.DeleteTemplateCore(category, oldName, false);
        }

        public void SaveDefaultTemplate(string category, TemplateItem template)
        {
            var defaultName = this.GetDefaultTemplateName(category) ?? TemplateItem.GetDefaultName(category);
            this.SaveTemplate(category, defaultName, template);
        }

        /// <summary>
        /// Writes the template to its file (sub-categories in the name become folders) and caches it;
        /// TemplateSaving is raised first.
        /// </summary>
        public void SaveTemplate(string category, string name, TemplateItem template)
        {
            if (!this.IsValidName(name))
            {
                throw new ArgumentException("Invalid template name: " + name, nameof(name));
            }

            // Raised before anything is written; an exception from a handler stops the save.
            this.OnTemplateSaving(new TemplateEventArgs(category, name, template));
            var filePath = this.GetTemplateFilePath(category, name);
            // Creates the sub-folders that a name such as "Line/Red" requires.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (var writer = new StreamWriter(filePath))
            {
                this.GetSerializer().Serialize(writer, new Template { TemplateItem = template, Version = "1" });
            }

            lock (this.templateNamesByCategory)
            {
                OrderedList<string> names;
                if (!this.templateNamesByCategory.TryGetValue(category, out names))
                {
                    // A category that was never registered gets its name list on its first save.
                    this.templateNamesByCategory[category] = names = new OrderedList<string>(StringComparer.OrdinalIgnoreCase);
                }

                if (!names.Contains(name))
                {
                    names.Add(name);
                }
            }

            // Caching here also sets RelativePath, which GetTemplateCategoryTree later splits.
            this.CacheTemplate(category, name, template);
            this.OnTemplatesChanged();
        }

        /// <summary>
        /// One serializer for the wrapper and every registered template item type; a newly
        /// registered type makes a new one.
        /// </summary>
        private XmlSerializer GetSerializer()
        {
            // Built lazily with every registered item type as an extra type, so those types can
            // appear inside the wrapper.
            return this.serializer ?? (this.serializer = new XmlSerializer(typeof(Template), TemplateItem.RegisteredTypes));
        }

        private void RegisterType(Type type)
        {
            // The type argument is ignored; the next GetSerializer builds a serializer that
            // includes all registered types.
            this.serializer = null;
        }

        private void OnTemplateSaving(TemplateEventArgs e)
        {
            this.templateSaving?.Invoke(this, e);
        }

        private string GetTemplateFilePath(string category, string name)
        {
            // Example: category "Charts" and name "Line/Red" give
            // "templates\Charts\Line\Red.template".
            return Path.Combine(this.GetCategoryDirectory(category), name.Replace(this.subCategorySeparator, Path.DirectorySeparatorChar) + this.TemplateExt);
        }

        private static string CombineUrl(string baseUri, string path)
        {
            if (string.IsNullOrEmpty(baseUri))
            {
                return path;
            }

            if (string.IsNullOrEmpty(path))
            {
                return baseUri;
            }

            // Exactly one separator ends up at the join. Example: "a/b/" and "/c" give "a/b/c".
            return baseUri.TrimEnd(UrlSeparator) + UrlSeparator + path.TrimStart(UrlSeparator);
        }

        /// <summary>
        /// A predefined category with its templates and sub-categories, each kept in its own folder
        /// below the local path.
        /// </summary>
        private async Task<TemplateCategory> LoadCategoryAsync(TemplateCategoryConfiguration templateCategory, string templatesBaseUri, string localPath)
        {
            // FtpDir, when set, replaces the name in the remote path only; the local folder always
            // uses Name.
            var categoryBaseUri = CombineUrl(templatesBaseUri, templateCategory.FtpDir ?? templateCategory.Name);
            var categoryLocalPath = Path.Combine(localPath, templateCategory.Name);
            Directory.CreateDirectory(categoryLocalPath);

            var category = new TemplateCategory
            {
                Name = templateCategory.Name,
                RelativePath = categoryLocalPath.Substring(this.GetPredefinedDirectory().Length).TrimStart(Path.DirectorySeparatorChar),
                Templates = new List<TemplateItem>(),
                SubCategories = new List<TemplateCategory>()
            };

            foreach (var template in await this.LoadTemplatesAsync(templateCategory.Templates ?? new List<TemplateConfiguration>(), categoryBaseUri, categoryLocalPath))
            {
                category.Templates.Add(template);
            }

            foreach (var subCategoryConfiguration in templateCategory.SubCategories ?? new List<TemplateCategoryConfiguration>())
            {
                // Each sub-category takes the parent's URI and local folder as its base, so both
                // remote and local paths nest by category.
                var subCategory = await this.LoadCategoryAsync(subCategoryConfiguration, categoryBaseUri, categoryLocalPath);
                subCategory.ParentCategory = category;
                category.SubCategories.Add(subCategory);
            }

            return category;
        }

        private async Task<IEnumerable<TemplateItem>> LoadTemplatesAsync(IEnumerable<TemplateConfiguration> templates, string categoryBaseUri, string categoryLocalPath)
        {
            var items = new List<TemplateItem>();
            foreach (var template in templates)
            {
                try
                {
                    // Without a Url, the file is expected at the template name plus the extension
                    // under the category URI.
                    var item = await this.UpdateTemplateAsync(template.Name, template.Version, categoryLocalPath, CombineUrl(categoryBaseUri, template.Url ?? template.Name + this.TemplateExt));
                    if (item != null)
                    {
                        items.Add(item);
                    }
                }
                catch (Exception e)
                {
                    // A failing template is reported and skipped; the remaining templates still
                    // load.
                    this.ReportStatus(this, "Template " + template.Name + ": " + e.Message);
                }
            }

            return items;
        }

        /// <summary>
        /// The local copy is used while its version is the current one; otherwise the template is
        /// downloaded and the local copy replaced.
        /// </summary>
        private async Task<TemplateItem> UpdateTemplateAsync(string name, string currentVersion, string categoryLocalPath, string url)
        {
            var localFile = Path.Combine(categoryLocalPath, name + this.TemplateExt);
            if (File.Exists(localFile))
            {
                using (var reader = new StreamReader(localFile))
                {
                    var local = (Template)this.GetSerializer().Deserialize(reader);
                    // The local copy is kept only when its stored version equals the configured
                    // one, compared ordinally.
                    if (local.Version == currentVersion)
                    {
                        // The configured name overrides whatever name is stored in the file.
                        local.TemplateItem.Name = name;
                        return local.TemplateItem;
                    }
                }
            }

            var downloaded = await this.DownloadTemplateAsync(url, name);
            if (downloaded == null)
            {
                return null;
            }

            // The configured version is stored with the file, so the next refresh reads the local
            // copy instead of downloading.
            downloaded.Version = currentVersion;
            using (var writer = new StreamWriter(localFile))
            {
                this.GetSerializer().Serialize(writer, downloaded);
            }

            downloaded.TemplateItem.Name = name;
            return downloaded.TemplateItem;
        }

        private void CacheTemplate(string category, string name, TemplateItem template)
        {
            // The key format is shared by FindTemplate, GetTemplateByRelativePath and
            // DeleteTemplateCore.
            var path = category + this.SubCategorySeparator + name;
            template.RelativePath = path;
            lock (this.templateNamesByCategory)
            {
                this.templateEntries[path] = new TemplateEntry(name, category, template);
                this.templatesByPath[path] = template;
            }
        }

        private async Task<Template> DownloadTemplateAsync(string downloadUrl, string name)
        {
            using (var client = new System.Net.WebClient())
            {
                // Network and parse errors propagate to LoadTemplatesAsync, which reports them per
                // template.
                var text = await client.DownloadStringTaskAsync(downloadUrl);
                using (var reader = new StringReader(text))
                {
                    return (Template)this.GetSerializer().Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Returns the whole wrapper with its version, or null when there is no file.
        /// </summary>
        private Template ReadTemplate(string category, string name)
        {
            var filePath = this.GetTemplateFilePath(category, name);
            if (!File.Exists(filePath))
            {
                return null;
            }

            using (var reader = new StreamReader(filePath))
            {
                return (Template)this.GetSerializer().Deserialize(reader);
            }
        }

        /// <summary>
        /// A cached template, else a predefined one of the category.
        /// </summary>
        private TemplateItem FindTemplate(string category, string name)
        {
            TemplateEntry entry;
            lock (this.templateNamesByCategory)
            {
                if (this.templateEntries.TryGetValue(category + this.SubCategorySeparator + name, out entry))
                {
                    return entry.Template;
                }
            }

            var predefined = this.GetPredefinedTemplates(category);
            // Predefined templates are looked up in the category's tree but never added to the
            // user cache.
            return predefined != null ? this.FindPredefinedTemplate(predefined, category, name) : null;
        }

        private TemplateItem FindPredefinedTemplate(TemplateCategory category, string categoryName, string name)
        {
            // Depth-first: a category's own templates are searched before its sub-categories, and
            // the first match wins.
            var template = category.Templates?.FirstOrDefault(t => t.Name == name);
            if (template != null)
            {
                return template;
            }

            return (category.SubCategories ?? new List<TemplateCategory>())
                .Select(c => this.FindPredefinedTemplate(c, categoryName, name))
                .FirstOrDefault(t => t != null);
        }

        private void OnRefreshCompleted(IAsyncOperation operation)
        {
            // Clears the refresh flag, reports any failure of the operation, and then notifies
            // listeners.
            this.isRefreshing = false;
            if (operation.Exception != null)
            {
                this.ReportStatus(operation, operation.Exception.Message);
            }

            this.OnTemplatesChanged();
        }

        private void ReportStatus(object sender, string message)
        {
            // The status text is set only when the sender is an operation; the message is logged
            // whenever Core and its log are present.
            var operation = sender as IAsyncOperation;
            if (operation != null)
            {
                operation.StatusDescription = message;
            }

            this.Core?.Log?.Info(InfoLogLevel.Info, this.Name, message);
        }
    }
}
