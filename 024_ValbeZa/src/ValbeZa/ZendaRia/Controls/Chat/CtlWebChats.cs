/*
 * Hosts the chats page in the program's browser component and keeps a chat user-session connection
 * in step with the manager's connection status. The constructor builds the view, subscribes to
 * status changes and opens a session at once if the manager is already connected; later status
 * events open or drop that session. Link clicks from the browser are filtered against a
 * meeting-link pattern before any other handling. Save turns the current panel layout and last
 * chat id into a ZendaRiaChatsWorkspaceState, and DisposeControl releases the browser and the
 * status subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Properties;

namespace ValbeZa.ZendaRia.Controls.Chat;

public sealed partial class CtlWebChats : ZendaRiaBaseControl, IWorkspaceItem, IControl, IDisposable, ICaptionImageProvider
{
	/// <summary>
	/// Built in the static constructor; Match is unanchored, so any link containing
	/// "meetings.example/meeting/" followed by digits counts as a meeting link.
	/// </summary>
	private static readonly Regex MeetingLinkRegex;

	private readonly BoardHost.ClientManager browserLock = new BoardHost.ClientManager();

	private IBrowserComponent browser;

	/// <summary>
	/// Held as an int here but copied into the long LastActiveChatId of the saved state by Save.
	/// </summary>
	private int lastActiveChatId;

	private IContainer components;

	public IEnumerable<IWorkspaceItem> SubItems
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
	}

	public int ImageIndex
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CtlWebChats(IZendaRiaManager manager)
		: base(manager)
	{
		InitializeComponent();
		CausesValidation = true;
		base.ZendaRiaManager.ZendaRiaConnectionStatusChanged += OnConnectionStatusChanged;
		// The subscription above only reports later changes, so a manager that is already
		// connected needs its session opened here.
		if (base.ZendaRiaManager.IsConnected)
		{
			base.CurrentWebChatUserSessionConnection = WebChatUserSessionConnection.GetUserSessionConnection("ZendaRiaManager.IsConnectedRequest", WebChatClientType.ValbeZa, (NotificationFrequency?)null);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnConnectionStatusChanged(object sender, EventArgs<ZendaRiaConnectionStatus> e)
	{
		// The null check keeps a repeated Connected event from opening a second session; statuses
		// other than Connected and Disposed leave the session untouched.
		if (e.Value == ZendaRiaConnectionStatus.Connected && base.CurrentWebChatUserSessionConnection == null)
		{
			base.CurrentWebChatUserSessionConnection = WebChatUserSessionConnection.GetUserSessionConnection("ZendaRiaManager.ZendaRiaConnectionStatusChanged.Connected", WebChatClientType.ValbeZa, (NotificationFrequency?)null);
		}
		else
		{
			if (e.Value != ZendaRiaConnectionStatus.Disposed)
			{
				return;
			}
			// The local copy makes sure the same instance is disposed and then cleared.
			WebChatUserSessionConnection currentWebChatUserSessionConnection = base.CurrentWebChatUserSessionConnection;
			if (currentWebChatUserSessionConnection != null)
			{
				currentWebChatUserSessionConnection.Dispose();
			}
			base.CurrentWebChatUserSessionConnection = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private Task GetCompletedTask()
	{
		// The task is completed before it is returned, so awaiting it never waits.
		TaskCompletionSource<Task> obj = new TaskCompletionSource<Task>();
		obj.SetResult(null);
		return obj.Task;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnLinkClicked(object sender, LinkClickedCancelEventArgs e)
	{
		// Meeting links are left alone here; every other link goes to ProcessShareLinkAsync.
		if (!MeetingLinkRegex.Match(e.Link).Success)
		{
			ProcessShareLinkAsync(e);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void DisposeControl(bool disposing)
	{
		SuspendLayout();
		IBrowserComponent obj = browser;
		if (obj != null)
		{
			obj.Dispose();
		}
		// Cleared so no later call reaches the disposed browser; the unsubscribe below stops the
		// manager from calling back into this disposed control.
		browser = null;
		ZendaRiaManager.ZendaRiaConnectionStatusChanged -= OnConnectionStatusChanged;
		ResumeLayout();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private Uri GetMeetingUri(long? meetingId = null)
	{
		if (!meetingId.HasValue)
		{
			// With no meeting id, the result is a blank page instead of a meeting address.
			return new Uri("about:blank");
		}
		return new Uri($"https://app.meetings.example/meeting/{meetingId}?client=11&userId={base.ZendaRiaSettings.UserId}&sessionId={base.ZendaRiaSettings.SessionId}&locale={Language.ToString().ToLower()}");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
	{
		// The ratio divides the side panel size by the width when horizontal and by the height
		// otherwise; for example, 240 / 800 = 0.3. A zero width or height gives Infinity or NaN
		// instead of an exception.
		return new ZendaRiaChatsWorkspaceState
		{
			Layout = new ZendaRiaChatsLayoutWorkspaceState
			{
				ListWidthRatio = CurrentSidePanelSize / (double)(Orientation == Orientation.Horizontal ? Width : Height),
				Orientation = Orientation
			},
			LastActiveChatId = lastActiveChatId
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlWebChats));
		SuspendLayout();
		// The chats page is shown by the program's browser component; without one the window stays empty.
		browser = ZendaRiaManager.Core.BrowserManager?.CreateBrowser(ChatsUri);
		if (browser is Control view)
		{
			view.Dock = DockStyle.Fill;
			browser.LinkClicked += OnLinkClicked;
			Controls.Add(view);
		}
		Name = "CtlWebChats";
		Size = new System.Drawing.Size(800, 600);
		ResumeLayout(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static CtlWebChats()
	{
		MeetingLinkRegex = new Regex("(meetings.example)\\/(meeting)\\/([0-9]+)");
	}
}
