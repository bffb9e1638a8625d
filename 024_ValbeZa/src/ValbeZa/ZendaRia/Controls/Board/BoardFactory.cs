/*
 * Builds ZendaRia chat boards as workspace items. The webinar and group entry points wrap the
 * manager in a ClientManager and pass typed parameters to CreateBoardWorkspaceItem. That method
 * builds a ZendaRiaBoardWorkspaceState, and CreateWorkspaceItemFromState turns it into a
 * ChoopChat. The async entry points then await the workspace factory queue and open the board's
 * dialog from its state. Startup parameters always go down the group path.
 */
using ValbeZa.Plugins.ZendaRia;
using System;
using ValbeZa.Plugins;
using System.Threading.Tasks;

using ValbeZa.ZendaRia.ChoopChat;
using ValbeZa.ZendaRia.ZendaRiaClient;
using ValbeZa.Helper;
using System.Windows.Forms;

namespace ValbeZa.ZendaRia.Controls.Board
{
	public sealed class BoardFactory
	{
		public static async Task<IZendaRiaBoard> CreateBoard4WebinarAsync( IZendaRiaManager manager, long id, VideoConferenceEngine engine )
		{
			var board = (IZendaRiaBoard)CreateBoardWorkspaceItem( new BoardHost.ClientManager( manager ), new CreateBoardParams.Webinar() { Id = id }, engine );
			// The board is constructed before this await, and only the OpenDialog call comes after
			// it.
			await Task.Factory.SwitchTo(WorkspaceItemFactory.WorkspaceItemFactoryQueue);
			PluginCallback.Instance.OpenDialog( board.GetWorkspaceItemState() );
			return board;
		}

		public static async Task<IZendaRiaBoard> CreateBoard4GroupAsync( IZendaRiaManager manager, long id, VideoConferenceEngine engine )
		{
			var board = (IZendaRiaBoard)CreateBoardWorkspaceItem( new BoardHost.ClientManager( manager ), new CreateBoardParams.Group() { Id = id }, engine );
			await Task.Factory.SwitchTo(WorkspaceItemFactory.WorkspaceItemFactoryQueue);
			PluginCallback.Instance.OpenDialog( board.GetWorkspaceItemState() );
			return board;
		}

		internal static IZendaRiaBoard CreateBoard( BoardHost.ClientManager clientManager, ZendaRiaGroups.IZendaRiaGroupSession session, VideoConferenceEngine engine = default( VideoConferenceEngine ) )
		{
			// long.Parse throws on a null or non-numeric session Id, so "abc" raises
			// FormatException while "42" gives group 42.
			return (IZendaRiaBoard)CreateBoardWorkspaceItem( clientManager, new CreateBoardParams.Group() { Id = long.Parse( session.Id ) }, engine );
		}

		internal static IWorkspaceItem CreateBoardWorkspaceItem( BoardHost.ClientManager clientManager, CreateBoardParams createBoardParams, VideoConferenceEngine engine = default( VideoConferenceEngine ) )
		{
			// Only the development-server flag and the name are set here; group descriptor, layout
			// and the other properties keep their defaults.
			var workspaceState = new ZendaRiaBoardWorkspaceState()
			{
                IsDevelopmentServer = Properties.Settings.Default.IsDevelopmentServer,
				Name = createBoardParams.GetBoardName( clientManager )
			};
			return CreateWorkspaceItemFromState( clientManager, workspaceState );
		}

		internal static IWorkspaceItem CreateWorkspaceItemFromState( BoardHost.ClientManager clientManager, ZendaRiaBoardWorkspaceState workspaceState )
		{
			// A ready ZendaRiaBoardWorkspaceState can be passed here directly, which skips the
			// name resolution in CreateBoardWorkspaceItem.
			return new ChoopChat.ChoopChat( clientManager, workspaceState );
		}

		public static async Task<IZendaRiaBoard> CreateBoardFromStartupParametersAsync( IZendaRiaManager manager, ClientStartParameters startParameters )
		{
			// Startup always opens a group board for startParameters.Id.
			return await CreateBoard4GroupAsync( manager, startParameters.Id, default( VideoConferenceEngine ) );
		}
	}
}
