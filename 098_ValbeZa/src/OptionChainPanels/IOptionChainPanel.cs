/*
 * Contract for a disposable option chain panel that reports control validity and its splitter
 * type, saves and restores settings, and sets instruments asynchronously.
 */
using System;
using System.Threading.Tasks;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.Options.States;
using ValbeZa.Plugins;
namespace OptionChainPanels
{
  internal interface IOptionChainPanel : IDisposable
  {
    bool IsControlValid { get; }

    OptionsSplitterState Type { get; }

    void Restore(OptionChainSettings settings, bool applyInstrument);

    OptionChainSettings Save();

    Task SetInstrumentAsync(IInstrument instrument, bool force = false);
  }
}
