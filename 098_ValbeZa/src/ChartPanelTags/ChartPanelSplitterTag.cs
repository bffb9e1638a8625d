/*
 * Declares a DRASALIA Tag subclass whose single constructor takes the ChartPanelSplitter it is
 * created for.
 */
using DRASALIA;
using DRASALIA.Tags;

#nullable disable
namespace ChartPanelTags
{
  internal class ChartPanelSplitterTag : Tag
  {
    public ChartPanelSplitterTag(ChartPanelSplitter splitter)
    {
    }
  }
}
