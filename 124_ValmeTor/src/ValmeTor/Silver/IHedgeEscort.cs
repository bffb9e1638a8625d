using ValbeZa.Custom;
using ValbeZa.Helper;
using System;
using System.Drawing;

namespace ValmeTor.Silver
{
    /// <summary>
    /// Contract the strategy uses to drive the hedging window, so it can be swapped without
    /// touching strategy code.
    /// </summary>
    public interface IHedgeEscort
    {
        /// <summary>
        /// Plays a sound on specific event
        /// </summary>
        void PlaySound(string sound);

        /// <summary>
        /// Removes a signal from the signal list
        /// </summary>
        void RemoveSignal(string instrument, string timeFrame);

        /// <summary>
        /// Removes a signal from the signal list
        /// </summary>
        void RemoveSignal(string instrument, string timeFrame, DateTime time);

        /// <summary>
        /// Show a message window
        /// </summary>
        void ShowMessage(string message);

        /// <summary>
        /// Update instrument names for reversal signals
        /// </summary>
        void UpdateReversalRelations(string longReversals, string shortReversals);

        /// <summary>
        /// Returns a flag the caller can branch on; currentBar identifies the bar the message
        /// relates to.
        /// </summary>
        bool ShowGlobalMessage(string globalMessage, int currentBar);

        /// <summary>
        /// The trade direction and back color are passed with each signal; me is an untyped
        /// reference to the caller.
        /// </summary>
        void AddSignal(
            DateTime time, 
            string instrument, 
            string timeFrame, 
            string signalText, 
            ValmeTor.Base.TradeDirection td, 
            Color BackColor, 
            object me);

        /// <summary>
        /// Refreshes the window's lists from the given strategy instance.
        /// </summary>
        void UpdateLists(ValmeTorStrategy te
        );

        bool Visible { get; set; }
    }
}
