using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
  /// <summary>
  /// Andrews' pitchfork drawn from the three inherited anchor points.
  /// </summary>
  public class ChartAndrewsPitchfork : Chart3PDrawing, IDisposable
  {
    public bool ShowText;
    /// <summary>
    /// -1 is the starting width set by every constructor.
    /// </summary>
    private int _pitchforkWidth;
    private bool _proportional;

    TagDrawingProperties _tagProperties;
    DrawingLine _baseLine;
    DrawingLine _parallelLine;
    /// <summary>
    /// Readonly, so these line objects are created once and stay fixed for the lifetime of the
    /// tool.
    /// </summary>
    readonly LineWithText _middleLine;
    readonly LineWithText _acceleratedLine;
    readonly LineWithText _backPendingLine;
    readonly StringFormat _stringFormat;

    /// <summary>
    /// All three constructors set the same defaults: width -1, not proportional, and no text shown.
    /// </summary>
    public ChartAndrewsPitchfork()
    {
      _pitchforkWidth = -1;
      _proportional = false;
      ShowText = false;
    }

    public ChartAndrewsPitchfork(bool isDrawingMode) : base(isDrawingMode)
    {
      _pitchforkWidth = -1;
      _proportional = false;
      ShowText = false;
    }

    /// <summary>
    /// Anchors the tool at chart times and values instead of pixel positions.
    /// </summary>
    public ChartAndrewsPitchfork(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3)
      : base(x1, y1, x2, y2, x3, y3)
    {
      _pitchforkWidth = -1;
      _proportional = false;
      ShowText = false;
    }

    protected override void OnTagAdded(Tag tag)
    {
    }

    public override void Paint(ChartPanel pnl, PaintEventArgs e)
    {
    }

    public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
    {
      return true;
    }

    bool TestMouseLine(ChartPanel pnl, int x, double y, MouseOperation mop)
    {
      return true;
    }

    Point GetTextDimensions(int cx, int cy, ChartPanel pnl, SizeF textSize)
    {
      return default(Point);
    }

    
    public override void Sync(IChartPanelObject sourceObject)
    {
    }

    /// <summary>
    /// Returns the properties tag held in _tagProperties, which is null until it is assigned.
    /// </summary>
    public override Tag PropertiesTag
    {
      get
      {
        return _tagProperties;
      }
    }

    public override void OnSelect(bool selected, ChartPanel pnl)
    {
    }

    public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
    {
      return null;
    }


    public void Dispose()
    {
    }
  }
}
