using ValbeZa.API.Scripting;
using ValbeZa.RoslynWrapper;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.CodeAnalysis.Text;


namespace RoslynCompilation
{
    /// <summary>
    /// Holds a workspace with exactly one C# library project. Compile adds the script to it and
    /// emits a DLL.
    /// </summary>
    sealed class CompilationRunner : IDisposable
    {
        private readonly AdhocWorkspace _workspace;
        private readonly Logger _log;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompilationRunner(Logger log)
        {
            _log = log;

            // A random name serves as both project and assembly name, so each run emits a
            // differently named library.
            var name = Path.GetRandomFileName();

            // References the script can compile against. If one cannot be loaded the constructor
            // throws, and Main exits with code 1.
            var assemblies = new[]

            {
                CreateMetadataReference("system.dll"),
                CreateMetadataReference("System.Core.dll"),
                CreateMetadataReference("System.Numerics.dll"),
                CreateMetadataReference("Newtonsoft.Json.dll"),
                CreateMetadataReference("Microsoft.CSharp.dll"),
                CreateMetadataReference("System.Net.Http.dll"),
                CreateMetadataReference("System.Runtime.dll"),
                CreateMetadataReference("System.Runtime.Serialization.Formatters.Soap.dll"),

                MetadataReference.CreateFromFile(this.GetType().Assembly.Location),
            };

            // The empty tree is parsed only to get default C# parse options.
            var syntaxTree = CSharpSyntaxTree.ParseText("");
            var options = new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, optimizationLevel: OptimizationLevel.Release);

            var projInfo = ProjectInfo.Create(
                        ProjectId.CreateNewId(),
                        VersionStamp.Create(),
                        name,
                        name,
                        LanguageNames.CSharp,
                        parseOptions: syntaxTree.Options,
                        compilationOptions: options,
                        metadataReferences: assemblies);

            _workspace = new AdhocWorkspace();
            var proj = _workspace.AddProject(projInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Compile(RoslynWrapperInputParameters inParams)
        {
            try
            {
                // The constructor adds exactly one project, so Last is that project.
                var proj = _workspace.CurrentSolution.Projects.Last();

#if UNRESOLVED_API // RoslynWrapperInputParameters.SourceFilePath and OutputFilesPath stand nowhere: the parameters' files, references, symbols and suppressed warnings are compiled into TargetDll
                var doc = proj.AddDocument(inParams.SourceFilePath, File.ReadAllText(inParams.SourceFilePath));

                var outputFileName = proj.AssemblyName + @".dll";

                // Waits synchronously. The output path is OutputFilesPath, a backslash, then the
                // name, e.g. C:\out\<name>.dll.
                var emitResult = doc.Project.GetCompilationAsync().Result.Emit(inParams.OutputFilesPath + @"\" + outputFileName);
#else
                // A reference is a file path, or else a shared-assembly name such as "mscorlib.dll".
                proj = proj.AddMetadataReferences((inParams.References ?? new string[0]).Select(r => File.Exists(r) ? MetadataReference.CreateFromFile(r) : CreateMetadataReference(r)));
                proj = proj.WithParseOptions(((CSharpParseOptions)proj.ParseOptions).WithPreprocessorSymbols((inParams.DefineSymbols ?? new string[0]).Distinct()));
                proj = proj.WithCompilationOptions(proj.CompilationOptions.WithSpecificDiagnosticOptions((inParams.SuppressedWarnings ?? new string[0]).Distinct().ToDictionary(id => id, id => ReportDiagnostic.Suppress)));

                // Read with their encoding, which the debug symbols need.
                foreach (var file in inParams.Files2Compile ?? new string[0])
                {
                    using (var stream = File.OpenRead(file))
                    {
                        proj = proj.AddDocument(file, SourceText.From(stream), filePath: file).Project;
                    }
                }

                // Waits synchronously. The library (and its portable symbols) is written only when
                // the compilation succeeds, replacing an existing file.
                var dll = new MemoryStream();
                var pdb = inParams.IncludeDebugSymbols ? new MemoryStream() : null;
                var emitResult = proj.GetCompilationAsync().Result.Emit(dll, pdb, options: new EmitOptions(debugInformationFormat: DebugInformationFormat.PortablePdb));
                if (emitResult.Success)
                {
                    File.WriteAllBytes(inParams.TargetDll, dll.ToArray());
                    if (pdb != null)
                    {
                        File.WriteAllBytes(Path.ChangeExtension(inParams.TargetDll, @".pdb"), pdb.ToArray());
                    }
                }

#endif

                this.WriteResults(inParams, emitResult);
            }
            catch (Exception e)
            {
                // Every failure is only logged here, including those rethrown by WriteResults, so
                // the process still exits with code 0.
                this._log.LogException(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WriteResults(RoslynWrapperInputParameters inParams, EmitResult result)
        {
            try
            {
#if UNRESOLVED_API // the list form of RoslynWrapperOutputResult (Add, SourceFilePath, Result, outCode) stands nowhere: a list of results is written, empty on success
                var outputResults = new RoslynWrapperOutputResult();
#else
                var outputResults = new System.Collections.Generic.List<RoslynWrapperOutputResult>();
#endif
                if (!result.Success)
                {
                    // Only errors and warnings promoted to errors are reported; plain warnings are
                    // left out.
                    var failures = result.Diagnostics.Where(w => w.IsWarningAsError || w.Severity == DiagnosticSeverity.Error);

                    for (var i = 0; i < failures.Count(); i++)
                    {
                        var diagnostic = failures.ElementAt(i);
#if UNRESOLVED_API
                        outputResults.Add(CreateErrorResult(diagnostic, inParams.SourceFilePath));
#else
                        outputResults.Add(CreateErrorResult(diagnostic));
#endif
                    }
                }
#if UNRESOLVED_API
                else
                {
                    // On success the list holds a single OK entry.
                    outputResults.Add(new RoslynWrapperOutputResult() { SourceFilePath = inParams.SourceFilePath, Result = RoslynWrapperOutputResult.outCode.OK });
                }
#endif

                // The whole list is serialized and replaces any existing result file.
                File.WriteAllText(inParams.ResultFile, Newtonsoft.Json.JsonConvert.SerializeObject(outputResults));
            }
            catch (Exception e)
            {
                this._log.LogException(e);
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
#if UNRESOLVED_API
        RoslynWrapperOutputResult CreateErrorResult(Diagnostic diagnostic, string sourceFilePath)
#else
        RoslynWrapperOutputResult CreateErrorResult(Diagnostic diagnostic)
#endif
        {
            try
            {
#if UNRESOLVED_API // ErrorLine, SourceFilePath and outCode stand nowhere: the error's own file, line and column are given
                var siArr = File.ReadAllLines(sourceFilePath);
                // The position is the diagnostic's 1-based line and column, e.g. an error on line 40,
                // column 5 gives "path(40,5) Error CS1002:message".
                string errLine = sourceFilePath + "(" + (diagnostic.Location.GetLineSpan().StartLinePosition.Line + 1) + "," + (diagnostic.Location.GetLineSpan().StartLinePosition.Character + 1) + ")";
                return new RoslynWrapperOutputResult()
                {
                    ErrorLine = errLine + " Error " + diagnostic.Id + ":" + diagnostic.GetMessage(),
                    SourceFilePath = sourceFilePath,
                    Result = RoslynWrapperOutputResult.outCode.ERR
                };
#else
                // Lines and columns count from 1, as editors show them.
                var span = diagnostic.Location.GetMappedLineSpan();
                return new RoslynWrapperOutputResult()
                {
                    IsWarning = diagnostic.Severity == DiagnosticSeverity.Warning,
                    Severity = diagnostic.Severity.ToString(),
                    Message = diagnostic.GetMessage(),
                    Filename = span.Path,
                    Line = span.StartLinePosition.Line + 1,
                    Column = span.StartLinePosition.Character + 1,
                    ErrorNumber = diagnostic.Id
                };
#endif
            }
            catch (Exception e)
            {
                this._log.LogException(e);
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataReference CreateMetadataReference(string assemblyName)
        {
            try
            {
                // A file name is looked up first in the runtime's folder, its Facades folder and this
                // program's folder (ignoring case).
                var runtimeDir = RuntimeEnvironment.GetRuntimeDirectory();
                string foundLocation = new[] { runtimeDir, Path.Combine(runtimeDir, @"Facades"), AppDomain.CurrentDomain.BaseDirectory }
                    .Where(Directory.Exists)
                    .SelectMany(Directory.EnumerateFiles)
                    .FirstOrDefault(f => string.Equals(Path.GetFileName(f), assemblyName, StringComparison.OrdinalIgnoreCase));
                if (foundLocation != null)
                    return MetadataReference.CreateFromFile(foundLocation);
                // The assembly is loaded by name only to learn its file path for the reference.
                string assemblyLocation = Assembly.Load(Path.GetFileNameWithoutExtension(assemblyName)).Location;
                return MetadataReference.CreateFromFile(assemblyLocation);
            }
            catch (Exception e)
            {
                this._log.LogException(e);
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            try
            {
                this._workspace?.Dispose();
            }
            catch (Exception e)
            {
                this._log.LogException(e);
                throw;
            }
        }
    }
}
