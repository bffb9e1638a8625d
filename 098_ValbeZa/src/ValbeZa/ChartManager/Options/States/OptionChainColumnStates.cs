/*
 * A serializable wrapper that exposes a list of column states as repeated XML elements through its
 * read-only States field.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager.Options.States
{
  [System.Serializable]
  public class OptionChainColumnStates
  {
    [System.Xml.Serialization.XmlElement]
    public readonly List<OptionChainColumnState> States;

    public OptionChainColumnStates(IReadOnlyCollection<OptionChainColumnState> list)
    {
    }

    public OptionChainColumnStates()
    {
    }
  }
}
