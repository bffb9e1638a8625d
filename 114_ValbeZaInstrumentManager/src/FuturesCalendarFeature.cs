namespace ValbeZa.InstrumentManager
{
	 /// <summary>
	 /// Licence gate for futures calendars: available when the licence holds the FuturesCalendar tool.
	 /// </summary>
	 internal sealed class FuturesCalendarFeature
  : global::ValbeZa.Plugins.Features.FeatureBase
 {
  public FuturesCalendarFeature(global::ValbeZa.Plugins.ICore core)
   : base(core)
  {
  }

  /// <summary>
  /// General name of feature for logging purposes.
  /// </summary>
  public override string Name {
   get { return "FuturesCalendar"; }
  }
  /// <summary>
  /// Returns true if feature is available.
  /// </summary>
  public override bool IsAvailable {
   get { return Core?.LicenseValidator != null && Core.LicenseValidator.IsToolAvailable(Name); }
  }
 }
}
