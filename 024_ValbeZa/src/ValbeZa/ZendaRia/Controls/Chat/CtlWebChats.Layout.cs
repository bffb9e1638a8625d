using System.Windows.Forms;

namespace ValbeZa.ZendaRia.Controls.Chat;

/// <summary>
/// The chats window's split layout (the chat list beside the chat) and its restore from the workspace.
/// </summary>
public sealed partial class CtlWebChats
{
	/// <summary>
	/// The split direction; Horizontal measures the list along the window's width.
	/// </summary>
	public Orientation Orientation { get; private set; } = ZendaRiaChatsLayoutWorkspaceState.DefaultAtState.Orientation;

	/// <summary>
	/// The list's size along the split direction, in pixels.
	/// </summary>
	public int CurrentSidePanelSize => (int)(listRatio * (Orientation == Orientation.Horizontal ? Width : Height));

	private double listRatio = ZendaRiaChatsLayoutWorkspaceState.DefaultAtState.ListWidthRatio;

	/// <summary>
	/// Takes the saved layout and last chat; a state without a layout keeps the default one.
	/// </summary>
	internal CtlWebChats Restore(ZendaRiaChatsWorkspaceState state)
	{
		if (state.Layout != null)
		{
			Orientation = state.Layout.Orientation;
			listRatio = state.Layout.ListWidthRatio;
		}
		lastActiveChatId = (int)state.LastActiveChatId;
		return this;
	}
}
