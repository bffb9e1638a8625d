using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace ValbeZa.Tests.ScriptConverter
{
    public class ScriptConverterTests
    {
        [Fact]
        public void ConvertsListedSourcesIntoOutputLeavingOutIgnoredFiles()
        {
            // The edition's templates folder, which an installation creates; its file names are
            // left out of the conversion.
            var templates = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZendaRiaX", "Templates");
            var createdTemplates = !Directory.Exists(templates);
            Directory.CreateDirectory(templates);
            var template = Path.Combine(templates, "ScriptConverterTestTemplate.cs");
            File.WriteAllText(template, "");

            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                var indicators = Directory.CreateDirectory(Path.Combine(dir, "src", "Indicators")).FullName;
                File.WriteAllText(Path.Combine(indicators, "MyIndicator.cs"), "namespace AlroniaGeneric.Indicators { public class MyIndicator { } }");
                File.WriteAllText(Path.Combine(indicators, "ScriptConverterTestTemplate.cs"), "");
                File.WriteAllText(Path.Combine(indicators, "Old.dll"), "");
                File.WriteAllText(Path.Combine(dir, "sources.txt"), indicators + Environment.NewLine);
                var output = Path.Combine(dir, "out");

                Assert.Equal(0, ProgramRunner.Run("ValbeZa.ScriptConverter.exe",
                    "\"" + output + "\" \"" + Path.Combine(dir, "src") + "\" \"" + Path.Combine(dir, "sources.txt") + "\"", 60000));

                Assert.Equal("namespace ZendaRiaX.Indicators { public class MyIndicator { } }",
                    File.ReadAllText(Path.Combine(output, "Indicators", "MyIndicator.cs")));
                Assert.Single(Directory.GetFiles(output, "*", SearchOption.AllDirectories));
            }
            finally
            {
                File.Delete(template);
                if (createdTemplates)
                    Directory.Delete(Path.GetDirectoryName(templates), true);
            }
        }

        [Fact]
        public void OpensItsWindowWhenTheUsersSourceFolderDoesNotExistYet()
        {
            // A first run: the home holds no AlroniaGeneric folder.
            var home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            using (var process = Start("", "HOME", home))
            {
                var shown = false;
                for (var until = DateTime.Now.AddSeconds(30); !shown && DateTime.Now < until; Thread.Sleep(200))
                    shown = WindowNames().Contains("Script Converter");
                process.Kill();
                Assert.True(shown, "the main window did not open");
            }
        }

        [Fact]
        public void FailedConversionEndsAsAFinishedOneDoes()
        {
            // The listed source is gone, so the conversion fails with the log panel hidden.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "sources.txt"), Path.Combine(dir, "src", "Missing.cs") + Environment.NewLine);
            using (var process = Start("\"" + Path.Combine(dir, "out") + "\" \"" + Path.Combine(dir, "src") + "\" \"" + Path.Combine(dir, "sources.txt") + "\"", "TMPDIR", dir))
            {
                var ended = process.WaitForExit(30000);
                if (!ended)
                    process.Kill();
                Assert.True(ended, "the window stayed open after the failed conversion");
            }
        }

        private static Process Start(string arguments, string variable, string value)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValbeZa.ScriptConverter.exe") + "\" " + arguments) { UseShellExecute = false };
            info.EnvironmentVariables[variable] = value;
            return Process.Start(info);
        }

        /// <summary>
        /// The names of the display's windows.
        /// </summary>
        private static List<string> WindowNames()
        {
            var names = new List<string>();
            var display = XOpenDisplay(null);
            var windows = new Stack<IntPtr>();
            windows.Push(XDefaultRootWindow(display));
            while (windows.Count > 0)
            {
                var window = windows.Pop();
                if (XFetchName(display, window, out var name) != 0 && name != IntPtr.Zero)
                    names.Add(Marshal.PtrToStringAnsi(name));
                if (XQueryTree(display, window, out _, out _, out var children, out var count) == 0)
                    continue;
                for (var i = 0; i < count; i++)
                    windows.Push(Marshal.ReadIntPtr(children, i * IntPtr.Size));
            }
            XCloseDisplay(display);
            return names;
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);
    }
}
