/*
 * Starts the Windows Forms converter window and fills its inputs before it is shown. With at least
 * three command-line arguments the form gets the output folder, the base folder for sources and a
 * source list read from a file, and it converts as soon as it loads. Otherwise the form opens
 * idle, with folders under the user's Documents folder and their top-level entries. A native
 * library resolver is initialised before any form is created. Errors raised during this setup are
 * shown as the full exception text in a message box.
 */
using ValbeZa.ScriptConverter.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.ScriptConverter
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                // GetCommandLineArgs puts the executable path first, so Skip(1) leaves only the
                // user arguments.
                string[] args = Environment.GetCommandLineArgs().Skip(1).ToArray();

                new NativeLibrariesResolver()
                    .Init();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                WndConvertSource mainForm = new WndConvertSource();
                // Argument order is output folder, source base folder, then the file listing the
                // sources; any further arguments are ignored.
                if (args.Length >= 3)
                {
                    mainForm.StartConvertAfterFormLoad = true;
                    mainForm.OutputPath = args[0];
                    mainForm.SourceBaseDir = args[1];
                    mainForm.SourceList = ReadSources(args[2]);
                }
                else
                {
                    mainForm.StartConvertAfterFormLoad = false;
                    // OutputPath's setter creates this folder if it does not exist yet.
                    mainForm.OutputPath = GetTargetUserDir();
                    mainForm.SourceBaseDir = GetSourceUserDir();
                    mainForm.SourceList = GetSourceUserDirFiles();
                }
                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static string AppName => "ZendaRiaX";

        public static string GetTargetUserDir() => GetUserDir(AppName);

        /// <summary>
        /// Not recursive: top-level folders come first, then top-level files, and a missing folder
        /// gives an empty list.
        /// </summary>
        public static List<string> GetSourceUserDirFiles()
        {
            string path = GetSourceUserDir();
            if (!Directory.Exists(path))
                return new List<string>();
            List<string> list = Directory.GetDirectories(path).ToList();
            list.AddRange(Directory.GetFiles(path));
            return list;
        }

        public static string GetSourceUserDir() => GetUserDir("AlroniaGeneric");

        public static string GetUserDir(string userDirName) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), userDirName);

        /// <summary>
        /// Throws ArgumentException for a blank name, a missing file or a file with only
        /// whitespace.
        /// </summary>
        private static IEnumerable<string> ReadSources(string sourcesFile)
        {
            if (string.IsNullOrWhiteSpace(sourcesFile))
                throw new ArgumentException(sourcesFile);
            if (!File.Exists(sourcesFile))
                throw new ArgumentException($"Sources file: '{sourcesFile}' not exists!");
            string sourceString = File.ReadAllText(sourcesFile);
            if (string.IsNullOrWhiteSpace(sourceString))
                throw new ArgumentException($"Sources file: '{sourcesFile}' is empty!");
            // One path per line; for example the lines "b", " a ", "" and "a" become ["a", "b"]
            // after trimming, dropping blanks, removing duplicates and sorting.
            List<string> sourceList = sourceString
                .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Distinct()
                .OrderBy(s => s)
                .ToList();
            return sourceList;
        }
    }
}
