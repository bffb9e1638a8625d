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

        /// <summary>
        /// Optional caption for the line; it is a public field, so it can be reassigned at any time
        /// without notice to the line.
        /// </summary>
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
                return true;
            }
            set
            {
            }
        }

        public override bool IsVisible
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public ChartHorizontalLine()
        {
        }

        /// <summary>
        /// Takes the price level at which the line is placed.
        /// </summary>
        public ChartHorizontalLine(double price)
        {
        }


        /// <summary>
        /// Passes the drawing-mode flag to the base drawing.
        /// </summary>
        public ChartHorizontalLine(bool isDrawingMode) : base(isDrawingMode)
        {
        } // ChartHorizontalLine

        public void RemoveDrawing(ChartPanel pnl)
        {
        }

        protected override void OnTagAdded(Tag tag)
        {
        }

        public override Type ObjectType
        {
            get
            {
                return null;
            }
        }

        #endregion Public Members

        #region Overrides

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        }

        #endregion Overrides

        #region private members

        private DRASALIA.Tags.TagDrawingProperties properties;

        private ChartPriceMarker marker;
        private ChartPanel chartPanel;

        /// <summary>
        /// Tracks whether the line has already been removed from its panel.
        /// </summary>
        private bool isRemoved;

        private void DrawLine(ChartPanel panel, PaintEventArgs e)
        {
        } // DrawLine

        private void DrawLabel()
        {
        } // DrawLabel

        private void DrawMarker()
        {
        } // DrawMarker

        /// <summary>
        /// Public so that it can be subscribed as a handler for marker price changes.
        /// </summary>
        public void MarkerPriceChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Always reports that any point belongs to the line.
        /// </summary>
        protected override bool IsPointBelong2Drawing(int x, int y, ChartPanel panel)
        {
            return true;
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
        } // Sync

        public override Tag PropertiesTag
        {
            get
            {
                return null;
            }
        }

        // Parameters:
        //   panel:
        //     Which ChartPanel to draw on
        public override System.Drawing.Rectangle GetDrawingSize(ChartPanel panel)
        {
            // Always an empty rectangle, whatever panel is passed.
            return System.Drawing.Rectangle.Empty;
        }

        public void Remove(ChartPanel panel)
        {
        } // Remove

        public void Dispose()
        {
        }

        /// <summary>
        /// Tracks whether one-time setup has already run for this line.
        /// </summary>
        private bool isInitialized;

        #endregion private members
    } // ChartHorizontalLine
} // namespace DRASALIA
