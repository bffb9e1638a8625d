#region Using declarations

using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.TradingGui.Charting;
using Newtonsoft.Json;
using DRASALIA;
using DRASALIA.Tags;

using MColor = System.Drawing.Color;

// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable InconsistentNaming

#endregion

namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// Base for workspace items that store Fibonacci tools with their display options and per-level
    /// settings.
    /// </summary>
    [Serializable]
    public abstract class FibonacciDrawingWorkspaceItem : BaseDrawingWorkspaceItem
    {
        #region Properties
        /// <summary>
        /// Sets Wether or not some Fibonacci line are shown
        /// </summary>
        [XmlAttribute]
        public int DisplayOptions { get; set; }
        
		/// <summary>
		/// Display options and text position are stored as the integer values of their enums.
		/// </summary>
		[XmlAttribute]
		public int TextPosition { get; set; }

        [XmlElement]
        public List<FibonacciNumberWorkspaceItem> FibonacciNumbers { get; set; }
        #endregion

        #region Construction
        
        protected FibonacciDrawingWorkspaceItem(){}
        protected FibonacciDrawingWorkspaceItem(Taggable taggable, PanelDescriptor panelDescriptor)
            : base(taggable, panelDescriptor)
        {
            GetPropertiesFromObject(taggable);
        }
        #endregion

        /// <summary>
        /// The drawing, with the levels kept with the item (a workspace saved without them gives the default levels).
        /// </summary>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            IChartDrawing drawing = base.CreateDrawing(chart);
            if (drawing != null && FibonacciNumbers != null)
                AddTags2Drawing((Taggable)drawing);
            return drawing;
        }

        #region Fibonacci
        /// <summary>
        /// Each Fibonacci type repeats the same copy; a type not listed here leaves
        /// FibonacciNumbers null.
        /// </summary>
        protected void GetPropertiesFromObject(Taggable taggable)
        {
            if(taggable is ChartFibonacciRetracements)
            {
                ChartFibonacciRetracements t = (ChartFibonacciRetracements)taggable;

                DisplayOptions = (int) t.DisplayOptions;
                TextPosition = (int) t.TextPosition;

                FibonacciNumbers = t.Numbers.Cast<FibonacciNumber>().Select(n => new FibonacciNumberWorkspaceItem(n)).ToList();
            }
            else if(taggable is ChartFibonacciTimeZones)
            {
                ChartFibonacciTimeZones t = (ChartFibonacciTimeZones)taggable;

                DisplayOptions = (int)t.DisplayOptions;
                TextPosition = (int)t.TextPosition;

                FibonacciNumbers = t.Numbers.Cast<FibonacciNumber>().Select(n => new FibonacciNumberWorkspaceItem(n)).ToList();
            }
            else if (taggable is ChartFibonacciProjections)
            {
                ChartFibonacciProjections t = (ChartFibonacciProjections)taggable;

                DisplayOptions = (int)t.DisplayOptions;
                TextPosition = (int)t.TextPosition;

                FibonacciNumbers = t.Numbers.Cast<FibonacciNumber>().Select(n => new FibonacciNumberWorkspaceItem(n)).ToList();
            }
            else if (taggable is ChartFibonacciArcs)
            {
                ChartFibonacciArcs t = (ChartFibonacciArcs) taggable;

                DisplayOptions = (int) t.DisplayOptions;
                TextPosition = (int) t.TextPosition;

                FibonacciNumbers =
                    t.Numbers.Cast<FibonacciNumber>().Select(n => new FibonacciNumberWorkspaceItem(n)).ToList();
            }
            else if (taggable is ChartFibonacciFan)
            {
                ChartFibonacciFan t = (ChartFibonacciFan) taggable;

                DisplayOptions = (int) t.DisplayOptions;
                TextPosition = (int) t.TextPosition;

                FibonacciNumbers =
                    t.Numbers.Cast<FibonacciNumber>().Select(n => new FibonacciNumberWorkspaceItem(n)).ToList();
            }
        }
        #endregion

        #region Fibonacci --> ICore
        /// <summary>
        /// Rebuilds the Fibonacci tag from the stored values, attaches it to the drawing and
        /// returns it.
        /// </summary>
        protected FibonacciTag AddTags2Drawing(Taggable taggable)
        {
            // Enum.Parse on the integer string accepts values outside the defined members without
            // throwing. A null FibonacciNumbers throws here.
            FibonacciTag tag = new FibonacciTag(FibonacciNumbers.Select(n => new FibonacciNumber(n.Value, n.IsVisible,
                new Pen(string.IsNullOrEmpty(n.Color) ? MColor.FromArgb(255, 0, 0, 0) : n.Color.ToColor(), n.LineWidth))))
            {
                Options = (FibonacciTag.DisplayOptions)Enum.Parse(typeof(FibonacciTag.DisplayOptions), DisplayOptions.ToString()),
                PositionOfText = (FibonacciTag.TextPosition)Enum.Parse(typeof(FibonacciTag.TextPosition), TextPosition.ToString()),
                // The style the drawing of this kind takes its levels from.
                Id = taggable.GetType().Name + "_BaseStyle",
            };

            // A drawing keeps one tag of a type, so a later call replaces the earlier tag.
            taggable.AddTag(tag);
            return tag;
        }

#if UNRESOLVED_API
        // CustomColorTable (the user's named colours) stands nowhere.
        /// <summary>
        /// After the base colors are reset, each level color that names an entry in
        /// CustomColorTable is replaced by that entry's HTML color string.
        /// </summary>
        protected override void ResetDrawingColorsAccordingToChart(IChart chart)
        {
            base.ResetDrawingColorsAccordingToChart(chart);

            // A null list or an empty color is skipped, and unmatched names are kept as they are.
            if (FibonacciNumbers != null)
                foreach (FibonacciNumberWorkspaceItem n in FibonacciNumbers)
                {
                    if (!string.IsNullOrEmpty(n.Color))
                    {
                        if (CustomColorTable.Any(c => c.Name == n.Color))
                            n.Color = CustomColorTable.FirstOrDefault(c => c.Name == n.Color).Color.ToColor().ToHTMLColorString();
                    }
                }
        }
#endif
        #endregion
    }
}
