/*
 * Workspace state saved for the chats control. It holds the layout as a nested XML element and the
 * last active chat id, and reports the ZendaRia plugin id so the state is tied to that plugin.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.ZendaRia.Controls.Chat;

public sealed class ZendaRiaChatsWorkspaceState : WorkspaceItemState
{
	private ZendaRiaChatsLayoutWorkspaceState layout;

	private long lastActiveChatId;

	public override Guid PluginId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ZendaRiaManager.PluginId;
		}
	}

	[XmlElement]
	public ZendaRiaChatsLayoutWorkspaceState Layout
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return layout;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			layout = value;
		}
	}

	/// <summary>
	/// Without an Xml attribute, XmlSerializer writes this as a child element, unlike the
	/// attribute-based layout fields.
	/// </summary>
	public long LastActiveChatId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return lastActiveChatId;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			lastActiveChatId = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ZendaRiaChatsWorkspaceState()
	{
	}
}
