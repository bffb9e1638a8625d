/*
 * A sealed workspace item state that exposes its plug-in id through the XML-attribute property
 * WorkspacePluginId, since the base PluginId is excluded from the XML.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace ValbeZa.Plugins
{
	[Serializable]
	public sealed class EmptyWorkspaceItemState : WorkspaceItemState
	{
		private Guid _WorkspacePluginId;

		public override Guid PluginId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Forwarding to this attribute lets the otherwise ignored plug-in id survive a
				// save and load.
				return WorkspacePluginId;
			}
		}

		[XmlAttribute]
		public Guid WorkspacePluginId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _WorkspacePluginId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmptyWorkspaceItemState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmptyWorkspaceItemState(Guid pluginId)
		{
		}
	}
}
