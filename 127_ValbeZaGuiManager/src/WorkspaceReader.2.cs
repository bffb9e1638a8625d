#region Using

using ValbeZa.Helper.XML;
using System.Linq;

#endregion Using

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Reads a workspace file and skips the nodes whose type is not known.
	/// </summary>
	internal sealed class WorkspaceReader : XmlTextReaderEx
	{
		#region Protected Overridden Methods

		/// <summary>
		/// A node is skipped only when it carries a non-empty Type attribute naming no type in this
		/// assembly; nodes without the attribute are always read.
		/// </summary>
		protected override bool IsSkipNode()
		{
			string typeName = GetAttribute("Type");
			return !string.IsNullOrEmpty(typeName) && !IsKnownType(typeName);
		}

		#endregion Protected Overridden Methods

		#region Private Methods

		private bool IsKnownType(string typeName)
		{
			// Compares full type names, so a type that lives in another assembly is treated as
			// unknown and skipped; every call scans all types in the assembly.
			return typeof(WorkspaceReader).Assembly.GetTypes().Select(t => t.FullName).Contains(typeName);
		}

		#endregion Private Methods
	}
}
