/*
 * Shows, as chart text, how many shares or contracts the first active challenge account can still
 * take on for the chart's instrument. Each refresh runs GetData, then UpdateOutput, then
 * ReturnOutput. ReturnOutput picks a message from the instrument, the datafeed state and the
 * cached account list. It also starts a new account fetch, whose result reaches the accounts field
 * later, so each refresh shows the list from an earlier fetch. Refreshes run at the last bar and
 * when the trading datafeed changes, and the handler hooked in OnInit is unhooked in Dispose.
 */
#region Using declarations

#region using AgenaTrading

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

#endregion

#region using C#

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

#endregion

#region using additional

using ValbeZa.Plugins.ZendaRia.Models;
using System.ComponentModel;

#endregion

#endregion

namespace ValbeZa.Custom
{
    /// <summary>
    /// The result is text assigned to Output rather than a plotted series.
    /// </summary>
    public class AvailablePositionSize : Indicator, IDelayedOutputIndicator
    {
        public event EventHandler Load;

        protected override void OnInit()
        {
            //just a dummy value to have anything in the charts
            this.Value = double.MinValue;

            // The text is worked out again whenever the trading datafeed changes.
            this.tradingManager = this.Core?.TradingManager;
            if (this.tradingManager != null)
                this.tradingManager.TradingDatafeedChanged += this.InstrumentsUpdater_TradingDatafeedChanged;
        }

        /// <summary>
        /// The text is worked out at the last bar, whose close the exposure is divided by.
        /// </summary>
        protected override void OnCalculate()
        {
            // Earlier bars are skipped because only the last close is used and each pass starts an
            // account fetch.
            if (this.IsProcessingBarIndexLast)
                this.GetData();
        }

        public override void Dispose()
        {
            // The handler is unhooked only when a trading manager was there to hook it.
            if (this.tradingManager != null)
            {
                this.tradingManager.TradingDatafeedChanged -=
                    this.InstrumentsUpdater_TradingDatafeedChanged;
            }

            base.Dispose();
        }

        private void InstrumentsUpdater_DatafeedDisconnected(
            object sender,
            DatafeedDisconnectedEventArgs e)
        {
            // Passing false makes ReturnOutput stop at the disconnected message before any fetch
            // starts.
            this.GetData(false);
            this.Update();
        }

        private void InstrumentsUpdater_TradingDatafeedChanged(
            object sender,
            TradingDatafeedChangedEventArgs e)
        {
            // Update follows so the chart is redrawn with the text GetData has just set.
            this.GetData();
            this.Update();
        }

        private void Instrument_InstrumentChanged(object sender, InstrumentChangedEventArgs e)
        {
            this.GetData();
            this.Update();
        }

        private void GetData(bool connectedToTradingDatafeed = true)
        {
            this.UpdateOutput(connectedToTradingDatafeed);
        }

        private async Task<IEnumerable<TraderChallengeAccount>> GetAccountInfoAsync()
        {
            // With no instrument the API is not called, and the null result reaches
            // GetAccountInfoCompleted, which treats it as a failed fetch.
            if (this.Instrument == null)
            {
                return null;
            }

            return await ZendaRiaApi.GetAllTradingAccountsAsync();
        }

        private void GetAccountInfoCompleted(Task<IEnumerable<TraderChallengeAccount>> t)
        {
            // A faulted task also counts as completed; reading its Result then throws into the
            // catch below, which logs the error.
            if (t?.IsCompleted != true)
            {
                return;
            }

            try
            {
                // The refresh below starts another fetch, but by then the list is stored, so only
                // the first arriving list triggers a redraw and fetches do not chain without end.
                var hadAccounts = this.accounts != null;
                this.accounts = t.Result;

                // The first list that arrives refreshes the output that was shown without it.
                if (!hadAccounts && t.Result != null)
                {
                    // The continuation may run on a pool thread, so the refresh is sent to the GUI
                    // thread.
                    this.InvokeOnGui(() =>
                    {
                        this.GetData();
                        this.Update();
                    });
                }

                // A null list sets a message and disposes the indicator on the GUI thread, which
                // also unhooks the datafeed handler.
                if (t.Result == null)
                {
                    this.ParameterValidationMessage = "Can't receive Trading Account information";

                    this.InvokeOnGui(
                        this.Dispose);
                }
            }
            catch (Exception ex)
            {
                this.Log(ex.ToString(), InfoLogLevel.Error);
            }
        }

        private void UpdateOutput(bool connectedToTradingDatafeed)
        {
            this.Output = this.ReturnOutput(connectedToTradingDatafeed);

            // OnRender is called here only when GUI updates are enabled.
            if (this.OnGuiUpdateEnabled)
            {
                this.OnRender();
            }
        }

        private string ReturnOutput(bool connectedToTradingDatafeed)
        {
            string outString = null;

            if (this.Instrument == null)
            {
                return "No instrument available";
            }

            if (!connectedToTradingDatafeed)
            {
                return "Not connected to Datafeed";
            }

            // The fetch is not awaited, so this call goes on with the accounts cached so far, and
            // GetAccountInfoCompleted stores the new list when it arrives.
            this.GetAccountInfoAsync().ContinueWith(this.GetAccountInfoCompleted);

            // Only stocks and futures are sized, because the count is labelled as shares or
            // contracts.
            if (this.Instrument.InstrumentType != InstrumentType.Stock &&
                this.Instrument.InstrumentType != InstrumentType.Future)
            {
                outString = "Currently only implemented for Stocks and Futures";
            }
            else if (this.accounts == null)
            {
                outString = "No TraderChallenge account available";
            }
            else
            {
                // Only the first active account is used. When none is active, outString stays
                // null, and the generic error text is returned below without setting
                // ParameterValidationMessage.
                var account = this.accounts.FirstOrDefault(this.accountIsActive);
                if (account != null)
                {
                    if (account.DailyLossLimitExceeded)
                    {
                        outString = "Daily Loss Limit exceeded!";
                    }
                    else
                    {
                        double availablePositionSize = account.GetAvailableExposure();

                        // Shares or contracts are exposure divided by the last close, rounded half
                        // away from zero: 10,000 of exposure at a close of 40 gives 250, and at 33
                        // gives 303; the close is the last of the chart's bars.
                        outString =
                                $"Available Position Size {(this.Instrument.InstrumentType == InstrumentType.Stock ? "Shares" : "Contracts")}: " +
                                $"{Math.Round(availablePositionSize / this.Close[0], MidpointRounding.AwayFromZero)}";
                    }
                }
            }

            // Each specific message is also shown as the validation message.
            if (outString != null)
            {
                this.ParameterValidationMessage = outString;
                return outString;
            }

            return "Error occured";
        }

        private bool accountIsActive(TraderChallengeAccount account)
        {
            // DateTimeOffset.MinValue marks a date as not set, so any other breached or passed
            // date makes the account inactive. An expiration date that is already past also makes
            // it inactive.
            var breachedAccount =
                account.ChallengeProperties.BreachedDate
                != DateTimeOffset.MinValue;

            var passedAccount =
                account.ChallengeProperties.PassedDate
                != DateTimeOffset.MinValue;

            var challengeExpired =
                account.ChallengeProperties.ExpirationDate < DateTimeOffset.Now;

            return !breachedAccount
                   && !passedAccount
                   && !challengeExpired;
        }

        private readonly object sync = new object();

#pragma warning disable 649
        private IEnumerable<TraderChallengeAccount> accounts;
        private ITradingManager tradingManager;
        private IAccount account;
#pragma warning restore 649
        /// <summary>
        /// Browsable(false) hides these properties from the property editor.
        /// </summary>
        [Browsable(false)]
        public override bool IsAutoAdjustableScale { get; set; } = true;

        [Browsable(false)]
        public override bool CalculateOnClosedBar
        {
            get; set;
        }

        [Browsable(false)]
        public override int MaximumBarsCount { get; set; }

        [Browsable(false)]
        public override int RequiredBarsCount { get; set; }

        [Browsable(false)]
        public override bool IsShowInDataBox { get; set; } = true;

        [Browsable(false)]
        public override ITimeFrame CalculationUpdatesTimeFrame { get; set; }

        [Browsable(false)]
        public override IDataSeries InSeries { get; set; }

        [Browsable(false)]
        public override ValbeZa.Plugins.IInstrument Instrument { get; set; }

        [Browsable(false)]
        public override ITimeFrame TimeFrame { get; set; }

        [Browsable(false)]
        public bool IsShowPriceMarkers { get; set; }

        [Browsable(false)]
        public int Displacement { get; set; }

        [Browsable(false)]
        public override PriceType InputPriceType { get; set; }

        [Browsable(false)]
        public override string Panel => null;

        [Browsable(false)]
        public IPriceDisplayStyle OutputsDisplayStyle { get; set; }

        [Browsable(false)]
        public PlotCollection OutputDescriptors { get; set; }
    }
}
