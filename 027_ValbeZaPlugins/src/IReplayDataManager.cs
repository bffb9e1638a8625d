/*
 * Declares how replay data items are managed: recording for a named list of instruments,
 * downloading a date range of past data, and replaying a stored item with start, pause, resume,
 * stop and speed calls. Every per-item call takes the IReplayDataItem it acts on, so several
 * stored items can be handled through one manager. Four events report items being added, changed,
 * removed or connected.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public interface IReplayDataManager
	{
		IEnumerable<IReplayDataItem> ReplayDataStoredItems { get; }
		IReplayDatafeedManager ReplayDatafeedManager { get; }
		
		bool IsRecordingMode { get; }

		event EventHandler<ReplaingItemChangedEventArgs> ReplayDataItemAdded;
		event EventHandler<ReplaingItemChangedEventArgs> ReplayDataItemChanged;
		event EventHandler<ReplaingItemChangedEventArgs> ReplayDataItemRemoved;
		event EventHandler<ReplayDataConnectedEventArgs> ReplayDataConnected;

		void StartRecording(string instrumentListName, IList<Instrument> instruments);
		
		void DownloadReplayData(string selectedInstrumentListName, IList<Instrument> selectedInstrumentList, DateTime startDateTime, DateTime endDateTime); 
	
		void StopRecording(IReplayDataItem dataItem);
		
		bool IsSave2StopRecording(IReplayDataItem dataItem);
		
		void Remove(IReplayDataItem dataItem);
		void Start(IReplayDataItem dataItem);
		void Resume(IReplayDataItem dataItem);
		void Pause(IReplayDataItem dataItem);
		void Stop(IReplayDataItem dataItem);
		void ChangeReplaySpeed(IReplayDataItem dataItem, int speed);
		void ReloadData();

		DatafeedTicksCollections GetDatafeedTicks(IEnumerable<Instrument> instruments);
	}
}
