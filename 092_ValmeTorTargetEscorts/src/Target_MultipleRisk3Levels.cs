/*
 * Computes three profit-target prices at multiples of the initial risk, which is the distance
 * between entry and the setup's initial stop, and places them on the profitable side of entry.
 * GetTargets takes the entry price and direction from the TargetFeeder, adds the three
 * RisksToLevel inputs, and calls CalculateThreeTargetsMultipleR, which writes the prices back into
 * that same feeder. The base class reads the three profit-percentage inputs through the
 * GetProfitPercentageTarget overrides. The init, calculate, parameter-initialization and
 * validation hooks do nothing or return fixed values.
 */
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
  /// <summary>
  /// Backing fields for the six input properties; none of the setters checks a range or the order
  /// of the levels.
  /// </summary>
  private double _risksToLevel1, _risksToLevel2, _risksToLevel3;
  private int _profitPercentageTarget1, _profitPercentageTarget2, _profitPercentageTarget3;

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void OnInit()
  {
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void OnCalculate()
  {
  }

  /// <summary>
  /// Copies only the six input values into the new instance, which is all the state this class
  /// holds.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override object CloneEscort() => new Target_MultipleRisk3Levels { RisksToLevel1 = RisksToLevel1, RisksToLevel2 = RisksToLevel2, RisksToLevel3 = RisksToLevel3, ProfitPercentageTarget1 = ProfitPercentageTarget1, ProfitPercentageTarget2 = ProfitPercentageTarget2, ProfitPercentageTarget3 = ProfitPercentageTarget3 };

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void GetTargets(
    Setup setup,
    IPreferenceManager preferenceManager,
    TargetFeeder targetFeeder)
  {
    // The multipliers come from the current input properties, so changes made to the inputs
    // between calls take effect on the next call.
    CalculateThreeTargetsMultipleR(targetFeeder.entryPrice, targetFeeder.tradeDirection, RisksToLevel1, RisksToLevel2, RisksToLevel3, setup, targetFeeder);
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
    // Taking the absolute value lets the stop sit on either side of entry; if the stop equals
    // entry, risk is 0 and all three targets equal the entry price.
    double risk = System.Math.Abs(entryPrice - setup.InitialStop);
    // Every direction other than Sell is treated as a buy, giving targets above entry.
    double sign = tradeDirection == TradeDirection.Sell ? -1 : 1;
    // Example: entry 100, stop 95, risk 5, multiplier 2 gives a buy target of 110; a sell at 100
    // with stop 105 gives 90.
    targetFeeder.targetPrice1 = entryPrice + sign * multiTarget1 * risk;
    targetFeeder.targetPrice2 = entryPrice + sign * multiTarget2 * risk;
    targetFeeder.targetPrice3 = entryPrice + sign * multiTarget3 * risk;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetRemainingLevels(Setup setup) => 0;

  [Description("first target is calculated at n initial risks (entry/initial stop difference)")]
  [InputParameter]
  public double RisksToLevel1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => _risksToLevel1;
    [MethodImpl(MethodImplOptions.NoInlining)] set => _risksToLevel1 = value;
  }

  [InputParameter]
  [Description("second target is calculated at n initial risks (value must be higher than target1)")]
  public double RisksToLevel2
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => _risksToLevel2;
    [MethodImpl(MethodImplOptions.NoInlining)] set => _risksToLevel2 = value;
  }

  [InputParameter]
  [Description("second target is calculated at n initial risks (value must be higher than target1 and target2)")]
  public double RisksToLevel3
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => _risksToLevel3;
    [MethodImpl(MethodImplOptions.NoInlining)] set => _risksToLevel3 = value;
  }

  [InputParameter]
  [Description("Percentage of the profit which should be taken at this target level")]
  public int ProfitPercentageTarget1
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => _profitPercentageTarget1;
    [MethodImpl(MethodImplOptions.NoInlining)] set => _profitPercentageTarget1 = value;
  }

  [InputParameter]
  [Description("Percentage of the profit which should be taken at this target level")]
  public int ProfitPercentageTarget2
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => _profitPercentageTarget2;
    [MethodImpl(MethodImplOptions.NoInlining)] set => _profitPercentageTarget2 = value;
  }

  [Description("Percentage of the profit which should be taken at this target level")]
  [InputParameter]
  [XmlIgnore]
  public int ProfitPercentageTarget3
  {
    [MethodImpl(MethodImplOptions.NoInlining)] get => _profitPercentageTarget3;
    [MethodImpl(MethodImplOptions.NoInlining)] set => _profitPercentageTarget3 = value;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override bool InitializeParameters(
    object parent,
    IPreferenceManager preferenceManager,
    string analyzerSession)
  {
    // No parameters are loaded from the preference manager or parent, and the method always
    // reports success.
    return true;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetProfitPercentageTarget1() => ProfitPercentageTarget1;

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetProfitPercentageTarget2() => ProfitPercentageTarget2;

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override int GetProfitPercentageTarget3() => ProfitPercentageTarget3;

  /// <summary>
  /// Returns true without checking that level 2 exceeds level 1 or that level 3 exceeds both.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override bool Validate() => true;

  /// <summary>
  /// Reports false to the base class for every input.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override bool CalculateWithTargetDistance() => false;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public Target_MultipleRisk3Levels()
  {
  }
}
