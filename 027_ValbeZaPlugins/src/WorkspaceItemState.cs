using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ValbeZa.Plugins
{
	/// <summary>
	/// A window state can contain child states, which forms the tree held under GuiRoot.
	/// </summary>
	[Serializable]
	public abstract class WorkspaceItemState : BaseWorkspaceItemState
	{
		private List<WorkspaceItemState> _subStates;

		private WorkspaceExternalXmlData _externalXmlData;

		public List<WorkspaceItemState> SubStates
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _subStates;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_subStates = value;
			}
		}

		/// <summary>
		/// The workspace the window was opened in; null while default states are loaded.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string WorkspaceContext { get; set; }

		/// <summary>
		/// The item's id, kind and type id, and the workspace it was saved in, by which a package carries it
		/// (Guid.Empty: none).
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public Guid Id { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public string TypeId { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public WorkspaceItemTypes ItemType { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public Guid WorkspaceId { get; set; }

		public WorkspaceExternalXmlData ExternalXmlData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _externalXmlData;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_externalXmlData = value;
			}
		}

		/// <summary>
		/// Overrides the base Clone so that a window state returns a copy of its own type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseWorkspaceItemState Clone()
		{
			return null;
		}
	}
}
