/*
 * Contract for any object that can hand out its current FilterState.
 */
using ValbeZa.ChartManager.Options.States;
namespace ValbeZa.ChartManager.Options.Args
{
  public interface IFilterStateProvider
  {
    FilterState GetFilterState();
  }
}
