/*
 * Groups chart imposition objects by strike price and paints each group's expand/collapse button
 * and outline. Register files each object under the Strike it has once cast to SimpleLabelOnBar.
 * Adding to a group or removing from it recomputes the group's left bound, so the reserved area
 * follows the leftmost member. CheckIfInGroup finds an object's group by Id.
 * PaintImpositionGroupRect turns a pixel rectangle into inclusive corners and passes them to
 * PaintImpositionGroupToggleBtn, which draws the button and then the outline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace DRASALIA.PanelObjects;

public sealed class ImpositionObjectsAdjuster
{
    /// <summary>
    /// Keyed by exact double equality of Strike, so two objects share a group only when their
    /// strikes compare equal.
    /// </summary>
    private readonly Dictionary<double, ImpositionObjectsGroup> _groups;
    private readonly IChart _chart;
    public ImpositionObjectsAdjuster(IChart chart)
    {
        _groups = [];
        _chart = chart;
    }

    /// <summary>
    /// Matches on Id rather than reference and scans every member of every group; returns null when
    /// no group holds the object.
    /// </summary>
    public ImpositionObjectsGroup CheckIfInGroup(IChartImpositionObject obj)
    {
        return _groups.Values.FirstOrDefault(v => v.Objects.Any(o => o.Id == obj.Id));
    }

    /// <summary>
    /// Every object passed in must be a SimpleLabelOnBar, or the cast throws InvalidCastException.
    /// Removing an object whose strike has no group does nothing, and removing from a one-member
    /// group deletes the whole entry.
    /// </summary>
    public void Register(IChartImpositionObject obj, bool add = true)
    {
        _groups.TryGetValue(((SimpleLabelOnBar)obj).Strike, out var value);
        if (!(value != null))
        {
            if (add)
            {
                var impositionObjectsGroup = new ImpositionObjectsGroup(((SimpleLabelOnBar)obj).Strike)
                {
                    Objects = { obj }
                };
                impositionObjectsGroup.UpdateLeftBound();
                _groups[((SimpleLabelOnBar)obj).Strike] = impositionObjectsGroup;
            }
        }
        else if (add)
        {
            value.Objects.Add(obj);
            value.UpdateLeftBound();
        }
        else if (value.Objects.Count == 1)
        {
            _groups.Remove(((SimpleLabelOnBar)obj).Strike);
        }
        else
        {
            value.Objects.Remove(obj);
            value.UpdateLeftBound();
        }
    }

    public void Clear()
    {
        _groups.Clear();
    }

    internal void PaintImpositionGroupToggleBtn(Graphics g, Brush fillBrush, Pen outlinePen, Rectangle toggleBtnRect,
        DrawingLine objectsGroupRect, bool isToggleBtnVisible, bool? isGroupExpanded)
    {
        // An early return here skips the group outline as well, not just the button.
        if (!isToggleBtnVisible)
        {
            return;
        }

        g.FillRectangle(fillBrush, toggleBtnRect);
        g.DrawRectangle(outlinePen, toggleBtnRect);
        // Example: Top=100 and Height=16 give 100 + 8 - 7 = 101, and the dash runs from Left+4 to
        // Left+10 at that Y.
        var lineY = (double)toggleBtnRect.Top + ((double)toggleBtnRect.Height / 2.0) - 7;
        g.DrawLine(outlinePen, toggleBtnRect.Left + 4, (float)lineY, toggleBtnRect.Left + 10, (float)lineY);
        // Null, as PaintImpositionGroupRect passes, and true both leave a minus sign; only false
        // adds the vertical stroke at Left+7 that turns it into a plus.
        if (isGroupExpanded == false)
        {
            g.DrawLine(outlinePen, toggleBtnRect.Left + 7, (float)lineY - 3f, toggleBtnRect.Left + 7, (float)lineY + 3f);
        }

        objectsGroupRect.ModPen = outlinePen;
        // Turns the inclusive corners back into a width: X1=10 and X2=59 give floor(49)+1 = 50,
        // matching the source rectangle.
        var objectsGroupRect1 = new Rectangle((int)Math.Round((double)objectsGroupRect.X1), (int)Math.Round((double)objectsGroupRect.Y1),
            (int)Math.Floor((double)objectsGroupRect.X2 - objectsGroupRect.X1) + 1,
            (int)Math.Floor((double)objectsGroupRect.Y2 - objectsGroupRect.Y1) + 1);
        g.DrawRectangle(outlinePen, objectsGroupRect1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PaintImpositionGroupRect(Graphics g, Rectangle impositionObjectsGroupRect)
    {
        // Corners are inclusive, so a 50 px wide rectangle at X=10 gets X2=59.
        var objectsGroupRect = new DrawingLine(impositionObjectsGroupRect.X, impositionObjectsGroupRect.Y,
            impositionObjectsGroupRect.X + impositionObjectsGroupRect.Width - 1,
            impositionObjectsGroupRect.Y + impositionObjectsGroupRect.Height - 1);
        // A null chart, or dark colours disabled in Config, gives a white button.
        var darkButton = Config.DarkColorsAllowed  && (_chart?.DisplayColorScheme == ColorScheme.Dark ||
                                               _chart?.DisplayColorScheme == ColorScheme.Night);
        // The button is 17 px wide and sits directly left of the group rectangle, with its top
        // aligned to the rectangle's top.
        var toggleBtnRect = new Rectangle((int)Math.Round(objectsGroupRect.X1 - 17.0),
            (int)Math.Round((double)objectsGroupRect.Y1), 17, Config.ImpositionRectHeight);
        // With ImpositionRectHeight 20 the group must be wider than 14 px before the button and
        // outline are drawn.
        var isToggleBtnVisible = impositionObjectsGroupRect.Width > Config.ImpositionRectHeight - 6;
        PaintImpositionGroupToggleBtn(g, new SolidBrush(darkButton ? Color.Black : Color.White), new Pen(Color.Black),
            toggleBtnRect, objectsGroupRect, isToggleBtnVisible, null);
    }
}
