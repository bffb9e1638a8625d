using System.Collections.Generic;

namespace ValbeZa.Plugins
{
   /// <summary>
   /// Interface which is implemented by ValbeZa
   /// </summary>
   public interface ICodeEditorCallback
   {
      /// <summary>
      /// The project the editor is working on.
      /// </summary>
      IUserProject UserProject { get; }

      /// <summary>
      /// Compiles using the list of edited files. An empty list is still passed through to the
      /// compile.
      /// </summary>
      CompileResult Compile(IEnumerable<string> editedFiles);
   }
}
