/*
 * Declares the user-script workflow: generating code for source files, saving, editing, deleting
 * and choosing files, then building into a CompileResult that a compilation error dialog can be
 * created for.
 */
using System.Collections.Generic;

using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins
{
	public interface IScriptManager
	{
		ICodeEditor CodeEditor { get; }

		CompileResult Build();
		void BuildOnNextStartup();
		string GetCodeBehingFileName(string sourceFileName);
		/// <summary>
		/// contents is passed by ref, so the call can replace the caller's text as well as return a
		/// string.
		/// </summary>
		string GenerateCode(string fileName, ref string contents, bool useStub = true, bool appendUsings = true);
		string Save(string fileName, string content);

		void EditFile(string file);
		void DeleteFile(string file, bool isUseRecycleBin);
		void ChoseFile(APIType type);

		IWindowControlHost CreateCompilationErrorDlg(CompileResult result);

		/// <summary>
		/// Batch form: each input pairs two strings, and each output pairs that input pair with a
		/// generated string.
		/// </summary>
		IEnumerable<Pair<Pair<string, string>, string>> GenerateCode(IEnumerable<Pair<string, string>> files, bool useStub = true, bool appendUsings = true);

		IUserProject UserProject { get; }
	}
}
