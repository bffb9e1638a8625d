/*
 * Contract for a user scripting project. It exposes the project's folders, its file lists sorted
 * by kind and its assembly references, and it creates and saves source files and compiles them
 * into a DLL. It extends IInitable, so an implementation goes through initialisation; listeners
 * can subscribe to the Builded event.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public interface IUserProject : IInitable
	{
		event EventHandler Builded;

		/// <summary>
		/// References can be replaced through the setter or changed through AddReference,
		/// RemoveReference and SetReferences; RequaredReferences is read-only.
		/// </summary>
		IEnumerable<string> References { get; set; }
		IEnumerable<string> RequaredReferences { get; }

		string ProjectPath { get; }
		string OutputFile { get; }
		string IndicatorsDir { get; }
		string StrategiesDir { get; }
		string ColumnsDir { get; }
		string ConditionsDir { get; }
		string ScriptedConditionsDir { get; }
		string AlertHandlersDir { get; }
		string COMDir { get; }

		string LastSuccessBuildDllPath { get; }

		IEnumerable<string> Files { get; }
		IEnumerable<string> CommonFiles { get; }
		IEnumerable<string> Indicators { get; }
		IEnumerable<string> Strategies { get; }
		IEnumerable<string> Columns { get; }
		IEnumerable<string> Scanns { get; }
		IEnumerable<string> ScriptedConditions { get; }
		IEnumerable<string> AlertHandlers { get; }

		string AssemblyInfoFile { get; }
		string CommonIndicatorFile { get; }
		string CommonStrategyFile { get; }
		string CommonColumnBaseFile { get; }
		string CommonScannsFile { get; }
		string CommonScriptedConditionFile { get; }

		CompileResult Compile();
		/// <summary>
		/// This overload takes an explicit file set, output DLL path and options, whereas the
		/// parameterless Compile takes no inputs.
		/// </summary>
		CompileResult Compile(IEnumerable<string> files, string targetDll, CompileOptions options);

		CompileResult Build();
		void BuildOnNextStartup();

		void AddReference(IEnumerable<string> references);
		void RemoveReference(IEnumerable<string> references);
		void SetReferences(IEnumerable<string> references);

		string CreateIndicator(string name, string content);
		string CreateCondition(string name, string content);
		string CreateStrategy(string name, string content);
		string CreateAlertHandler(string name, string content);

		void Save(string file, string content);

		bool IsIndicator(string file);
		bool IsStrategy(string file);
		bool IsScriptedCondition(string file);
		bool IsCondition(string file);
		void DeleteFile(string file, bool isUseRecycleBin);

		APIType GetFileType(string file);
		string GetItemNameByFile(string file);
	}
}
