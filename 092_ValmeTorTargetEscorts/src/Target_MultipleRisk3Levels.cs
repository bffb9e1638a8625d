using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValmeTor.Base;

#nullable disable
namespace ValmeTor.TargetEscorts;

public class Target_MultipleRisk3Levels : TargetBase
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void OnInit()
  {
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void OnCalculate()
  {
  }

  /// <summary>
  /// Returns null rather than a copy of this escort.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override object CloneEscort() => (object) null;

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void GetTargets(
    Setup setup,
    IPreferenceManager preferenceManager,
    TargetFeeder targetFeeder)
  {
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void CalculateThreeTargetsMultipleR(
    double entryPrice,
    TradeDirection tradeDirection,
    double multiTarget1,
    double multiTarget2,
    double multiTarget3,
    Setup setup,
    TargetFeeder targetFeeder)
  {
  }

  /// <summary>
  /// Reports zero remaining levels for any setup.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetRemainingLevels(Setup setup) => 0;

  [Description("first target is calculated at n initial risks (entry/initial stop difference)")]
  [InputParameter]
  public double RisksToLevel1
  {
    // The getter always returns 0.0 whatever was assigned, because the setter keeps no value.
    [MethodImpl(MethodImplOptions.NoInlining)] get => 0.0;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
    }
  }

  [InputParameter]
  [Description("second target is calculated at n initial risks (value must be higher than target1)")]
  public double RisksToLevel2
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => 0.0;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
    }
  }

  [InputParameter]
  [Description("second target is calculated at n initial risks (value must be higher than target1 and target2)")]
  public double RisksToLevel3
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => 0.0;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
    }
  }

  [InputParameter]
  [Description("Percentage of the profit which should be taken at this target level")]
  public int ProfitPercentageTarget1
  {
    // Always reads 0, and the assigned percentage is not stored.
    [MethodImpl(MethodImplOptions.NoInlining)] get => 0;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
    }
  }

  [InputParameter]
  [Description("Percentage of the profit which should be taken at this target level")]
  public int ProfitPercentageTarget2
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => 0;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
    }
  }

  /// <summary>
  /// XmlIgnore keeps this property out of XmlSerializer output, unlike the other two percentages,
  /// so its value is neither written to nor read back from the XML form.
  /// </summary>
  [Description("Percentage of the profit which should be taken at this target level")]
  [InputParameter]
  [XmlIgnore]
  public int ProfitPercentageTarget3
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => 0;
    [MethodImpl(MethodImplOptions.NoInlining)] set
    {
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override bool InitializeParameters(
    object parent,
    IPreferenceManager preferenceManager,
    string analyzerSession)
  {
    // Reports success without reading the preference manager, parent or session.
    return true;
  }

  /// <summary>
  /// Returns 0 rather than the ProfitPercentageTarget1 input, and likewise for targets 2 and 3
  /// below.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetProfitPercentageTarget1() => 0;

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetProfitPercentageTarget2() => 0;

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetProfitPercentageTarget3() => 0;

  /// <summary>
  /// Returns true for every parameter set, including level multiples that do not rise from target 1
  /// to target 3.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override bool Validate() => true;

  /// <summary>
  /// False here means targets are not calculated from a target distance.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override bool CalculateWithTargetDistance() => false;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public Target_MultipleRisk3Levels()
  {
  }
}
