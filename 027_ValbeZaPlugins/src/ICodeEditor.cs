using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Interface that is implemented by the code editor in ValbeZa
    /// </summary>
    public interface ICodeEditor
    {
        /// <summary>
        /// The files which are currently open in the code editor
        /// </summary>
        IEnumerable<string> OpenedCodeFiles { get; }

        /// <summary>
        /// Starts editing a given file in the code editor
        /// </summary>
        /// <param name="file"></param>
        void StartEditFile(string file);

        /// <summary>
        /// Closes all opened files in the code editor
        /// </summary>
        void CloseAllOpenedFiles();

        /// <summary>
        /// Refreshes the editor's notion of the most recently built DLL.
        /// </summary>
        void UpdateLastBuildDll();

        /// <summary>
        /// Updates the user project references
        /// </summary>
        void UpdateReferences();
    }
}
