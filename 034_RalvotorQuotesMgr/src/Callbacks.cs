using System;

namespace Ralvotor.QuotesMgr
{
	// The managed callbacks each task reports to, as the adapters call them.

	public interface IUpdateInstrumentsCallback
	{
		void onTaskCompleted( UpdateInstrumentsTask task );
		void onTaskCanceled( UpdateInstrumentsTask task );
		void onTaskFailed( UpdateInstrumentsTask task, QuotesManagerError error );
	}

	public interface IUpdateQuotesCatalogCallback
	{
		void onTaskCompleted( UpdateQuotesCatalogTask task );
		void onTaskCanceled( UpdateQuotesCatalogTask task );
		void onTaskFailed( UpdateQuotesCatalogTask task, QuotesManagerError error );
	}

	public interface IPrepareQuotesCallback
	{
		void update( PrepareQuotesTask task, QuotesManagerError error );
		void onTaskCompleted( PrepareQuotesTask task );
		void onTaskCanceled( PrepareQuotesTask task );
	}

	public interface IRemoveQuotesCallback
	{
		void update( RemoveQuotesTask task, QuotesManagerError error );
		void onTaskCompleted( RemoveQuotesTask task );
		void onTaskCanceled( RemoveQuotesTask task );
	}

	public interface IReceiveBarQuotesCallback
	{
		void nextBarQuote( ReceiveBarQuotesTask task, DateTime date,
			Double bidOpen, Double bidHigh, Double bidLow, Double bidClose, Double bidVolume,
			Double askOpen, Double askHigh, Double askLow, Double askClose, Double askVolume );
		void onTaskCompleted( ReceiveBarQuotesTask task, DateTime lastMinute, Double lastMinuteVolume );
		void onTaskCanceled( ReceiveBarQuotesTask task );
		void onTaskFailed( ReceiveBarQuotesTask task, QuotesManagerError error );
	}
}
