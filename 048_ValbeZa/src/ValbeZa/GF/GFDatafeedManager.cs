/*
 * Describes the GF plugin to the host: fixed identifiers, display name and description, and flags
 * marking it as both broker and datafeed provider. It creates a GFDatafeed bound to the given
 * account connection and a new GFConnectParamsControl for entering credentials. It also serves as
 * the contract-options provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker.FxPro;
using GFConnectParamsUI;

namespace ValbeZa.GF
{
  public sealed class GFDatafeedManager : AggregatedDatafeedManagerBase, IContractOptionsProvider
  {
    internal static readonly Guid ActiveFeedGuid = new Guid("3AC3B883-2F9A-443B-AB78-2000316F5A48");
    internal static readonly Guid PluginGuid = new Guid("B1F6C29C-034B-4D8D-9321-A30AB757FE4C");

    public override Guid Id => GFDatafeedManager.PluginGuid;

    public override string Name => "!!GF Datafeed";

    public override string Description
    {
      get
      {
        // Produces the description line, two line breaks, then "Name: " and the plugin name.
        return String.Format("{0}{1}{1}{2}{3}", "Direct gass work and throught datafeed from external broker GF.",
                    Environment.NewLine, "Name: ", this.Name);
      }
    }

    public override bool NeedShowDisclaimer => true;

    public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => new GFDatafeed(this, accountConnection);

    public override IDatafeedConnectParamsControl CreateConnectParamsControl()
    {
      var control = new GFConnectParamsControl();

      return control;
    }

    public override bool IsBroker => true;

    public override bool IsDatafeedProvider => true;

    /// <summary>
    /// Null means the plugin supplies no default instrument filter.
    /// </summary>
    public override IInstrumentsFilter DefaultInstrumentFilter => null;

    /// <summary>
    /// Being an iterator, the null check runs only when the result is enumerated. Every instrument,
    /// null or not, gives an empty sequence.
    /// </summary>
    public IEnumerable<ContractOption> GetContractOptions(IInstrument instrument)
        {
            if (instrument == null)
                yield break;
    }

    public override Guid ActiveDataFeedId => GFDatafeedManager.ActiveFeedGuid;
  }
}
