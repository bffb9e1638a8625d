/*
 * Abstract base for managed wrappers of native quote-manager tasks; subclasses report their
 * TaskType and expose the native task pointer.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr 
{ 
	unsafe abstract public class Task : IDisposable 
	{ 
		public enum TaskType
        {
			UpdateInstrumentsTask,
			UpdateQuotesCatalogTask,
			PrepareQuotesTask,
			ReceiveBarQuotesTask,
			RemoveQuotesTask,
		};

		abstract public TaskType Type { get; }

		abstract internal unsafe quotesmgr.Task* getNative();

		#region IDisposable Members 

		/// <summary>
		/// Does nothing here; subclasses override it to release their own resources and then call
		/// the base.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
		}

		public void Dispose() 
		{ 
			Dispose(true); 
			GC.SuppressFinalize(this); 
		}

		#endregion 
		
	}
}
