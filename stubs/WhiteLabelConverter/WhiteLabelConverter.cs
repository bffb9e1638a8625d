// Stand-in for the WhiteLabelConverter library (SourceCodeConverter, ConverterSettings,
// SettingsLoader, ConvertProgressEventArgs), written from its one caller, the ScriptConverter
// (025). It copies the sources into the target folder, replacing brand names in the text files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using NLog;

namespace WhiteLabelConverter
{
    /// <summary>
    /// Where the sources come from and go to, which files to leave out, and the text replacements.
    /// </summary>
    public class ConverterSettings
    {
        public string SourcePath { get; set; }

        public string TargetPath { get; set; }

        public List<string> IgnoreFileExtensions { get; set; } = new List<string>();

        public List<string> IgnoreFileNames { get; set; } = new List<string>();

        /// <summary>
        /// Extensions of the files whose text is converted; other files are copied as they are.
        /// </summary>
        public List<string> TextFileExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Text replacements, applied in order.
        /// </summary>
        public Dictionary<string, string> Replacements { get; set; } = new Dictionary<string, string>();
    }

    public static class SettingsLoader
    {
        /// <summary>
        /// Reads settings from the bytes of a JSON file; with resolveUserFolders, the source and
        /// target paths may name environment variables (e.g. %USERPROFILE%).
        /// </summary>
        public static ConverterSettings GetSettings(byte[] settingsFile, bool resolveUserFolders)
        {
            var settings = JsonConvert.DeserializeObject<ConverterSettings>(Encoding.UTF8.GetString(settingsFile).TrimStart('\uFEFF')) ?? new ConverterSettings();
            if (resolveUserFolders)
            {
                settings.SourcePath = settings.SourcePath == null ? null : Environment.ExpandEnvironmentVariables(settings.SourcePath);
                settings.TargetPath = settings.TargetPath == null ? null : Environment.ExpandEnvironmentVariables(settings.TargetPath);
            }
            return settings;
        }
    }

    public class ConvertProgressEventArgs : EventArgs
    {
        public ConvertProgressEventArgs(string fileName, int done, int total)
        {
            FileName = fileName;
            Done = done;
            Total = total;
        }

        public string FileName { get; }

        public int Done { get; }

        public int Total { get; }
    }

    public static class SourceCodeConverter
    {
        private static ILogger _logger = LogManager.CreateNullLogger();

        public static event EventHandler<ConvertProgressEventArgs> ProgressChanged;

        public static void SetLogger(ILogger logger)
        {
            _logger = logger ?? LogManager.CreateNullLogger();
        }

        /// <summary>
        /// Writes the converted copy of every file under SourcePath to the same place under
        /// TargetPath, which is emptied first.
        /// </summary>
        public static void CreateSolution(ConverterSettings settings)
        {
            if (Directory.Exists(settings.TargetPath))
                Directory.Delete(settings.TargetPath, true);
            Directory.CreateDirectory(settings.TargetPath);

            var files = Directory.GetFiles(settings.SourcePath, "*", SearchOption.AllDirectories)
                .Where(f => !settings.IgnoreFileExtensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase)
                            && !settings.IgnoreFileNames.Contains(Path.GetFileName(f), StringComparer.OrdinalIgnoreCase))
                .ToList();

            for (var i = 0; i < files.Count; i++)
            {
                var relative = files[i].Substring(settings.SourcePath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var target = Path.Combine(settings.TargetPath, Convert(relative, settings));
                Directory.CreateDirectory(Path.GetDirectoryName(target));

                if (settings.TextFileExtensions.Contains(Path.GetExtension(files[i]), StringComparer.OrdinalIgnoreCase))
                {
                    File.WriteAllText(target, Convert(File.ReadAllText(files[i]), settings), Encoding.UTF8);
                    _logger.Info("Converted " + relative);
                }
                else
                {
                    File.Copy(files[i], target, true);
                    _logger.Info("Copied " + relative);
                }

                ProgressChanged?.Invoke(null, new ConvertProgressEventArgs(relative, i + 1, files.Count));
            }
        }

        private static string Convert(string text, ConverterSettings settings)
        {
            foreach (var replacement in settings.Replacements)
                text = text.Replace(replacement.Key, replacement.Value);
            return text;
        }
    }
}
