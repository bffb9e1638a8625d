using ValbeZa.API.Scripting;
using ValbeZa.RoslynWrapper;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;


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

                var doc = proj.AddDocument(inParams.SourceFilePath, File.ReadAllText(inParams.SourceFilePath));

                var outputFileName = proj.AssemblyName + @".dll";

                // Waits synchronously. The output path is OutputFilesPath, a backslash, then the
                // name, e.g. C:\out\<name>.dll.
                var emitResult = doc.Project.GetCompilationAsync().Result.Emit(inParams.OutputFilesPath + @"\" + outputFileName);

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
                var outputResults = new RoslynWrapperOutputResult();
                if (!result.Success)
                {
                    // Only errors and warnings promoted to errors are reported; plain warnings are
                    // left out.
                    var failures = result.Diagnostics.Where(w => w.IsWarningAsError || w.Severity == DiagnosticSeverity.Error);

                    for (var i = 0; i < failures.Count(); i++)
                    {
                        var diagnostic = failures.ElementAt(i);
                        outputResults.Add(CreateErrorResult(diagnostic, inParams.SourceFilePath));
                    }
                }
                else
                {
                    // On success the list holds a single OK entry.
                    outputResults.Add(new RoslynWrapperOutputResult() { SourceFilePath = inParams.SourceFilePath, Result = RoslynWrapperOutputResult.outCode.OK });
                }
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
        RoslynWrapperOutputResult CreateErrorResult(Diagnostic diagnostic, string sourceFilePath)
        {
            try
            {
                var siArr = File.ReadAllLines(sourceFilePath);
                // The position is the source file's line count with column 0, e.g. a 40-line file
                // gives "path(40,0) Error CS1002:message".
                string errLine = sourceFilePath + "(" + siArr.Length + ",0)";
                return new RoslynWrapperOutputResult()
                {
                    ErrorLine = errLine + " Error " + diagnostic.Id + ":" + diagnostic.GetMessage(),
                    SourceFilePath = sourceFilePath,
                    Result = RoslynWrapperOutputResult.outCode.ERR
                };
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
                // The assembly is loaded by name only to learn its file path for the reference.
                string assemblyLocation = Assembly.Load(assemblyName).Location;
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
