namespace ValbeZa.InstrumentManager
{
	 /// <summary>
	 /// Licence gate for futures rollover: available when the licence holds the FuturesRollover tool.
	 /// </summary>
	 internal sealed class FuturesRolloverFeature
  : global::ValbeZa.Plugins.Features.FeatureBase
 {
  public FuturesRolloverFeature(global::ValbeZa.Plugins.ICore core)
   : base(core)
  {
  }

  /// <summary>
  /// General name of feature for logging purposes.
  /// </summary>
  public override string Name {
   get { return "FuturesRollover"; }
  }
  /// <summary>
  /// Returns true if feature is available.
  /// </summary>
  public override bool IsAvailable {
   get { return Core?.LicenseValidator != null && Core.LicenseValidator.IsToolAvailable(Name); }
  }
 }
}
