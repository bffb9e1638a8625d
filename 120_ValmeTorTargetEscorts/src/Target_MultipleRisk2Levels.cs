/*
 * Computes two profit-target prices as multiples of a trade's initial risk, the distance between
 * the entry price and the setup's initial stop. GetTargets passes the feeder's entry price and
 * direction, plus the two multipliers, to CalculateTwoTargetsMultipleR, which writes both prices
 * back into the same TargetFeeder. The share of profit taken at each target is returned unchanged
 * from the two percentage parameters. CloneEscort copies all four parameters into a new instance.
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValmeTor.Base;

namespace ValmeTor.TargetEscorts
{
  public class Target_MultipleRisk2Levels : TargetBase
  {
    [XmlIgnore]
    [InputParameter]
    [Description("first target is calculated at n initial risks (entry/initial stop difference)")]
    public double RisksToLevel1
    {
      get;
      set;
    }

    [Description("second target is calculated at n initial risks (value must be higher than target1) )")]
    [XmlIgnore]
    [InputParameter]
    public double RisksToLevel2
    {
      get;
      set;
    }

    [Description("Percentage of the profit which should be taken at this target level")]
    [XmlIgnore]
    [InputParameter]
    public int ProfitPercentageTarget1
    {
      get;
      set;
    }

    [XmlIgnore]
    [InputParameter]
    [Description("Percentage of the profit which should be taken at this target level")]
    public int ProfitPercentageTarget2
    {
      get;
      set;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnCalculate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override object CloneEscort()
    {
      // Copies only the four input parameters.
      return new Target_MultipleRisk2Levels { RisksToLevel1 = RisksToLevel1, RisksToLevel2 = RisksToLevel2, ProfitPercentageTarget1 = ProfitPercentageTarget1, ProfitPercentageTarget2 = ProfitPercentageTarget2 };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void GetTargets(Setup setup, IPreferenceManager preferenceManager, TargetFeeder targetFeeder)
    {
      CalculateTwoTargetsMultipleR(targetFeeder.entryPrice, targetFeeder.tradeDirection, RisksToLevel1, RisksToLevel2, setup, targetFeeder);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CalculateTwoTargetsMultipleR(double entryPrice, TradeDirection tradeDirection, double multiTarget1, double multiTarget2, Setup setup, TargetFeeder targetFeeder)
    {
      // Abs makes the risk positive whichever side of entry the stop lies on; if entry equals the
      // stop, both targets collapse onto the entry price.
      double risk = System.Math.Abs(entryPrice - setup.InitialStop);
      // Any direction other than Sell is treated as a buy, placing targets above entry.
      double sign = tradeDirection == TradeDirection.Sell ? -1 : 1;
      // Example: entry 100, stop 95, risk 5, multipliers 2 and 3: a buy gets 110 and 115, a sell
      // gets 90 and 85.
      targetFeeder.targetPrice1 = entryPrice + sign * multiTarget1 * risk;
      targetFeeder.targetPrice2 = entryPrice + sign * multiTarget2 * risk;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override int GetRemainingLevels(Setup setup)
    {
      return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManager, string analyzerSession)
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override int GetProfitPercentageTarget1()
    {
      return ProfitPercentageTarget1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override int GetProfitPercentageTarget2()
    {
      return ProfitPercentageTarget2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Validate()
    {
      // Accepts any parameter values, including a second multiplier at or below the first.
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool CalculateWithTargetDistance()
    {
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Target_MultipleRisk2Levels()
    {
    }
  }
}
