/*
 * Declares a plain text cell whose Paint draws nothing, a nested PriceSeries type and an
 * OutlineColumn text column. PriceSeries implements IEnumerable<double> and uses explicit getter
 * and setter methods in place of properties. As written, it reports zero capacity and length, true
 * for loaded and drawn, and null for its enumerators, chart image and string. OutlineColumn
 * reports no pen and White as its colour, and discards any colour assigned to it.
 */
using Color = System.Drawing.Color;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Columns.Outline;
namespace Cells.Plain
{
    #region Classes
    #region PlainTextCell Class
    internal sealed class PlainTextCell : DataGridViewTextBoxCell
    {
        #region Paint

        /// <summary>
        /// With an empty body and no base call, nothing is drawn for this cell, not even
        /// background, borders or text.
        /// </summary>
        protected override void Paint(
       Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
       int rowIndex, DataGridViewElementStates cellState,
       object value, object formattedValue,
       string errorText, DataGridViewCellStyle cellStyle,
       DataGridViewAdvancedBorderStyle advancedBorderStyle,
       DataGridViewPaintParts paintParts)
        {
        }
        #endregion

        #region PriceSeries Class

        /// <summary>
        /// Series of doubles with two value queues, cached minimum, maximum and range, a point
        /// array and a cached image. Capacity, loaded and drawn flags are read and set through
        /// method pairs.
        /// </summary>
        public class PriceSeries : IEnumerable<double>
        {
            private readonly Queue<double> _values;
            private readonly OutlineColumn _column;
            private bool _isDrawn;
            private Image _image;
            private readonly Queue<double> _secondaryValues;
            private bool _isLoaded;
            private double _minimum;
            private double _maximum;
            private int _capacity;
            private double _range;
            private Point[] _points;

            private bool _dirty;

            #region Constructor

            public PriceSeries()
            {
            }

            #region Public Properties

            /// <summary>
            /// Yields 0 whatever SetCapacity was given.
            /// </summary>
            public int Capacity()
            {
                return 0;
            }

            public void SetCapacity(int capacity)
            {
            }

            /// <summary>
            /// Yields true whether or not SetIsLoaded was called.
            /// </summary>
            public bool IsLoaded()
            {
                return true;
            }

            public void SetIsLoaded(bool isLoaded)
            {
            }

            /// <summary>
            /// Yields true regardless of SetIsDrawn.
            /// </summary>
            public bool IsDrawn()
            {
                return true;
            }

            public void SetIsDrawn(bool isDrawn)
            {
            }
            #endregion

            public PriceSeries(OutlineColumn column)
            {
            }
            #endregion

            #region Public Methods

            public void AddQuote(Level1Quote quote)
            {
            }

            public void Reset()
            {
            }

            /// <summary>
            /// Yields 0 for any number of quotes added.
            /// </summary>
            public int Length()
            {
                return 0;
            }

            /// <summary>
            /// Returns null instead of an enumerator, so foreach or LINQ over a PriceSeries gets a
            /// NullReferenceException when MoveNext is called.
            /// </summary>
            public IEnumerator<double> GetEnumerator()
            {
                return null;
            }

            /// <summary>
            /// Non-generic IEnumerable implementation, also null.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return null;
            }

            /// <summary>
            /// Returns null for any bounds, so callers drawing the result must handle a missing
            /// image.
            /// </summary>
            public Image RenderChart(Rectangle bounds)
            {
                return null;
            }
            #endregion

            #region Private Methods

            private void Recalculate()
            {
            }

            private void AddValue(double value)
            {
            }

            private void ComputePoints(Rectangle bounds)
            {
            }

            /// <summary>
            /// Yields 0 for any queue, empty or not.
            /// </summary>
            private double Aggregate(Queue<double> values)
            {
                return 0;
            }
            #endregion

            /// <summary>
            /// Returns null rather than a description of the series.
            /// </summary>
            public override string ToString()
            {
                return null;
            }
        }
        #endregion
    }
    #endregion
    #endregion
}

namespace Columns.Outline
{
    /// <summary>
    /// Text column that carries an outline pen and an outline colour.
    /// </summary>
    internal sealed class OutlineColumn : DataGridViewTextBoxColumn
    {
        private Pen _outlinePen;

        public OutlineColumn()
        {
        }

        /// <summary>
        /// Hidden from the property grid, and yields null.
        /// </summary>
        [Browsable(false)]
        public Pen OutlinePen
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// The designer compares the current value with the declared default of Black to decide
        /// whether to serialize it. The getter returns White for every column.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue(typeof(Color), "Black")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public Color OutlineColor
		{
            get
            {
                return Color.White;
            }
			// The assigned colour is discarded.
			set
			{
			}
		}
	}
}
