using System.Data;
using ValbeZa.Plugins.ZendaRia;
using WorkspaceContexts;

namespace SharedDataHandlers
{
	sealed class SharedDataHandler
	{
		readonly WorkspaceContext workspaceContext;

		public SharedDataHandler(WorkspaceContext context)
		{
		}

		public void HandleSharedData(ISharedData sharedData)
		{
		}

		/// <summary>
		/// Returns true for every shared data item, whatever its type or content, so this handler
		/// never declines one.
		/// </summary>
		public bool CanHandleSharedData(ISharedData sharedData)
		{
			return true;
		}

		IDbConnection CreateConnection()
		{
			return null;
		}
	}
}
