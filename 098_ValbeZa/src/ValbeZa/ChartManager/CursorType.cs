namespace ValbeZa.ChartManager
{
  /// <summary>
  /// Byte-backed, so values must stay between 0 and 255.
  /// </summary>
  public enum CursorType : byte
  {
    Regular = 0,
    RegularWithMarkers = 1,
    CrossHair = 2,
    GlobalCrossHair = 3,
    GlobalCrossHairWithScrolling = 4,
    MagnifierGlass = 5,
    /// <summary>
    /// This name shares the value 4, so it compares equal to GlobalCrossHairWithScrolling.
    /// </summary>
    GlobalCrossHairWithSrolling = 4,
    /// <summary>
    /// A cross hair that the user turns on and off (a chart template's default).
    /// </summary>
    UsercontrollableCrosshair = 6,
  }
}
