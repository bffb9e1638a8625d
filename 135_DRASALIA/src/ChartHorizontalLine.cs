/*
 * Draws a horizontal line at one price across a chart panel, from the plot's left margin to the
 * price axis, with an optional text label just above it. On the first paint that has a panel, it
 * also creates a price marker and adds it to that panel's objects. The marker's PriceChanged event
 * writes the new price back into Y and asks the panel to repaint, and each paint then pushes Y
 * back into the marker. Remove takes both the line and its marker off the panel and stops all
 * further painting.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.Plugins;
using System.Windows.Forms;
using DRASALIA.Tags;

#endregion Using directives

namespace DRASALIA
{
    public class ChartHorizontalLine : ChartDrawingOne, IDisposable
    {

        #region Public Members

        public string Label;

        protected override Cursor EditCursor
        {
            get
            {
                return null;
            }
        }

        public bool ShowMarker
        {
            get
            {
                return this.showMarker;
            }
            set
            {
                this.showMarker = value;
            }
        }

        /// <summary>
        /// Defaults to true, so a new line gets an axis marker on its first paint with a panel.
        /// </summary>
        private bool showMarker = true;

        public ChartHorizontalLine()
        {
        }

        /// <summary>
        /// Only the price matters for this object; the time coordinate is fixed at
        /// DateTime.MinValue.
        /// </summary>
        public ChartHorizontalLine(double price) : base(DateTime.MinValue, price)
        {
        }


        public ChartHorizontalLine(bool isDrawingMode) : base(isDrawingMode)
        {
        } // ChartHorizontalLine

        /// <summary>
        /// Goes through Remove, so calling this again after removal does nothing.
        /// </summary>
        public void RemoveDrawing(ChartPanel pnl)
        {
            this.Remove(pnl);
        }

        protected override void OnTagAdded(Tag tag)
        {
            // Keeps the last TagDrawingProperties added; its pen styles the line and PropertiesTag
            // returns it.
            if (tag is TagDrawingProperties p)
                this.properties = p;
        }

        public override Type ObjectType
        {
            get
            {
                return typeof(ChartHorizontalLine);
            }
        }

        #endregion Public Members

        #region Overrides

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            // Returning here once removed also keeps DrawMarker from creating a new marker after
            // Remove.
            if (!this.IsVisible || this.isRemoved)
                return;
            // The panel is cached because DrawMarker and DrawLabel take no panel argument.
            this.chartPanel = pnl;
            this.Panel = pnl;
            this.DrawLine(pnl, e);
            if (this.ShowMarker)
                this.DrawMarker();
        }

        #endregion Overrides

        #region private members

        private DRASALIA.Tags.TagDrawingProperties properties;

        private ChartPriceMarker marker;
        private ChartPanel chartPanel;

        private bool isRemoved;

        private void DrawLine(ChartPanel panel, PaintEventArgs e)
        {
            float y = (float)Geometry.GetDoubleYByPrice(panel, this.Y);
            // Falls back to the default blue pen when there is no properties tag, no pen, or a pen
            // with alpha 0; a pen of ARGB(0,255,0,0) is therefore drawn blue.
            Pen pen = this.properties?.Pen != null && this.properties.Pen.Color.A > 0 ? this.properties.Pen : TagDrawingProperties.DefaultDrawingBluePen ?? Pens.Blue;
            e.Graphics.DrawLine(pen, panel.master.LeftMargin, y, panel.GetAxisRect().Left, y);
            // The label's top is one font height plus 1 pixel above the line, 2 pixels right of
            // the left margin: with y = 100 and a 12-pixel font it starts at 87.
            if (!string.IsNullOrEmpty(this.Label))
                using (var brush = new SolidBrush(pen.Color))
                    e.Graphics.DrawString(this.Label, Fonts.ChartLabelsFont, brush, panel.master.LeftMargin + 2, y - Fonts.ChartLabelsFont.Height - 1);
        } // DrawLine

        private void DrawLabel()
        {
            // Only requests a repaint; the next Paint redraws line and label at the new Y.
            this.chartPanel?.Invalidate();
        } // DrawLabel

        /// <summary>
        /// The line's price stands on the price axis in a marker the user can drag.
        /// </summary>
        private void DrawMarker()
        {
            if (this.marker == null && this.chartPanel != null)
            {
                this.marker = new ChartPriceMarker(this.Y, false, false, true, this);
                this.marker.PriceChanged += this.MarkerPriceChanged;
                this.chartPanel.Objects.Add(this.marker);
            }
            // Every paint sets the marker to the current Y, so it follows changes made by Sync or
            // by code.
            if (this.marker != null)
                this.marker.Price = this.Y;
        } // DrawMarker

        public void MarkerPriceChanged(object sender, System.EventArgs e)
        {
            // The cast throws if the sender is not a ChartPriceMarker.
            this.Y = ((ChartPriceMarker)sender).Price;
            this.DrawLabel();
        }

        protected override bool IsPointBelong2Drawing(int x, int y, ChartPanel panel)
        {
            // Ignores x: any point within Geometry.Deviation pixels vertically of the line's row
            // hits, across the whole width.
            return Math.Abs(y - Geometry.GetDoubleYByPrice(panel, this.Y)) <= Geometry.Deviation;
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            // Gives no rectangle when asked for scaling; otherwise a zero-size rectangle at (X,
            // Y).
            return forScale ? null : new ProjectionRectangle(this.X, this.Y, this.X, this.Y);
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
            // Copies only price, label and marker flag; other types are ignored and the properties
            // tag is left as it was.
            var line = sourceObject as ChartHorizontalLine;
            if (line == null)
                return;
            this.Y = line.Y;
            this.Label = line.Label;
            this.ShowMarker = line.ShowMarker;
        } // Sync

        public override Tag PropertiesTag
        {
            get
            {
                return this.properties;
            }
        }

        // Parameters:
        //   panel:
        //     Which ChartPanel to draw on
        public override System.Drawing.Rectangle GetDrawingSize(ChartPanel panel)
        {
            return System.Drawing.Rectangle.Empty;
        }

        public void Remove(ChartPanel panel)
        {
            // Removal runs once; later calls return at once, even with another panel.
            if (this.isRemoved)
                return;
            this.isRemoved = true;
            // With a null panel the line is still marked removed and stops painting, but nothing
            // is taken off any panel.
            panel?.Objects.Remove(this);
            if (this.marker != null)
                panel?.Objects.Remove(this.marker);
            panel?.Invalidate();
        } // Remove

        public void Dispose()
        {
            // Only the marker is disposed here; taking it off the panel is done in Remove.
            this.marker?.Dispose();
            this.marker = null;
        }

        private bool isInitialized;

        #endregion private members
    } // ChartHorizontalLine
} // namespace DRASALIA
