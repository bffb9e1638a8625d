using System;
using System.Security.Cryptography;
namespace ValbeZa.Core.AlroniaMainService
{
	/// <summary>
	/// Local store for server messages: saves each message with its status, reports read and delete
	/// state, and queues status changes waiting to be sent.
	/// </summary>
	internal interface IMessagesStore
	{
		void Init();
		//return false if it`s a duplicate with this Id
		bool SaveMsg(Srv.ValbeZaMessage msg, out ValbeZa.Plugins.TelteNor.MessageStatus status);

		DateTime GetRecentMessageTimestamp();

		System.Collections.Generic.IEnumerable<Srv.ValbeZaMessage> GetOpenMessages();

		System.Collections.Generic.IEnumerable<ValbeZa.Plugins.Utils.Pair<Srv.ValbeZaMessage, ValbeZa.Plugins.TelteNor.MessageStatus>> GetLastMessages(DateTime startDt, int maxCount);

		bool IsMessageOpen(long msgId);

		void UpdateMessageStatus(ValbeZa.Plugins.TelteNor.IServerMessage msg);
		/// <summary>
		/// Sets the status by id alone, for when only the id is at hand.
		/// </summary>
		void UpdateMessageStatus(long msgId, ValbeZa.Plugins.TelteNor.MessageStatus status);

		void MarkMessageAsPendingReaded(long msgId);
		void UnMarkMessage4PendingReaded(long msgId);
		System.Collections.Generic.IEnumerable<long> GetPendingMessages4MarkAsReaded();

		/// <summary>
		/// Pending deletions are queued apart from pending reads, so one message id can sit in both
		/// queues at once.
		/// </summary>
		void MarkMessageAsPendingDelete(long msgId);
		void UnMarkMessageAsPendingDeleted(long msgId);
		System.Collections.Generic.IEnumerable<long> GetPendingMessages4MarkAsDeleted();

	}
}
namespace ValbeZa.Core.Packages.Controls
{
    /// <summary>Enumeration, that contains all possible return-values to CreateName()-event, triggered by ImportChartsUserControl</summary>
    public enum DuplicateDialogResult
    {
        /// <summary>
        /// Skip leaves the existing item untouched; Copy and Update are the other choices.
        /// </summary>
        Skip,
        Copy,
        Update,
        /// <summary>Keeps both: the item is brought in beside the existing one.</summary>
        Ignore,
        /// <summary>The item takes the existing one's place.</summary>
        Replace,
    }
}
namespace ValbeZa.Core.Plugins
{
	/// <summary>
	/// Represents a source of plugins.
	/// </summary>
	public interface IPluginManager
	{
		/// <summary>
		/// Obtains the actual list of plugins.
		/// </summary>
		/// <returns>The list of plugins.</returns>
		System.Collections.Generic.IEnumerable<ValbeZa.Plugins.IPlugin> GetPlugins(LoadingPluginsProgressCallback callback, out System.Collections.Generic.IEnumerable<Exception> exceptions);
	}
}
