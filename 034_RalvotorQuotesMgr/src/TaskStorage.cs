using System.Collections.Generic;

namespace Ralvotor.QuotesMgr
{
	/// <summary>
	/// Keeps the managed task of each running native task alive until the task ends.
	/// </summary>
	class TaskStorage
	{
		private readonly HashSet<Task> mTasks = new HashSet<Task>();

		public void registerTask( Task task )
		{
			lock( mTasks )
			{
				mTasks.Add( task );
			}
		}

		public void unregisterTask( Task task )
		{
			lock( mTasks )
			{
				mTasks.Remove( task );
			}
		}
	}
}
