/*
 * Entry point of a compile helper process. It installs an assembly resolver, reads a JSON
 * parameter file named by the first argument, points the logger at the requested log file and
 * hands the parameters to CompilationRunner. Any exception raised in Main is logged and ends the
 * process with exit code 1, while unhandled exceptions elsewhere are only logged.
 */
using ValbeZa;
using ValbeZa.API.Scripting;
using ValbeZa.RoslynWrapper;
using Newtonsoft.Json;
using RoslynCompilation;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;


namespace RoslynWrapperEntry
{
    static class Program
    {
        static Logger log;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Program()
        {
            // This runs before Main, so assembly lookups are hooked first, and the four listed
            // Roslyn libraries are never taken from embedded resources.
            new NativeLibrariesResolver() { IgnoreList = { @"Microsoft.CodeAnalysis.VisualBasic.Workspaces.dll", @"Microsoft.CodeAnalysis.Features.dll", @"Microsoft.CodeAnalysis.CSharp.Features.dll", @"Microsoft.CodeAnalysis.VisualBasic.Features.dll" } }.Init();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            try
            {
                log = new Logger();
                AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;

                if (args.Length == 0)
                {
                    throw new ArgumentException(@"No input parameters");
                }

                string inFile = args[0];

                if (!File.Exists(inFile))
                {
                    throw new ArgumentException(@"File with input parameters not exists");
                }

                var inParams = JsonConvert.DeserializeObject<RoslynWrapperInputParameters>(File.ReadAllText(inFile));

                // A null deserialization result also fails this check, since inParams?.ResultFile
                // is then null.
                if (string.IsNullOrWhiteSpace(inParams?.ResultFile))
                {
                    throw new ArgumentException(@"File '" + inParams?.ResultFile + "' not valid");
                }

                log.SetTarget(inParams.LogFile);

                using (var rw = new CompilationRunner(log))
                {
                    rw.Compile(inParams);
                }
            }
            catch (Exception e)
            {
                log.LogException(e);
                Environment.Exit(1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Uses ?. because log stays unset until Main creates it.
            log?.LogException(e.ExceptionObject);
        }
    }
}
