using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ChartEllipseDrawings
{
    /// <summary>
    /// The ellipse draws a selectable ellipse that is defined by two diagonal points.
    /// </summary>
	internal class EllipseDrawing : DrawObjectBase<ChartEllipse>, IEllipse, IDrawObject
    {
        #region Constructor / Destructor
		/// <summary>
		/// Nothing is set here, so Pen stays null, Color is Color.Empty, both times are
		/// DateTime.MinValue and both prices are 0 until assigned.
		/// </summary>
		public EllipseDrawing()
        {
        }
        #endregion
		
        #region Overrides
        /// <summary>
        /// Gets the draw type.
        /// </summary>
        /// <value>The draw type.</value>
        public override DrawType DrawType
        {
            // The kind is a constant and does not depend on the two corner points.
            get { return DrawType.Ellipse; }
        }

        /// <summary>
        /// Gets or sets the bars ago.
        /// </summary>
        /// <value>The bars ago.</value>
        public int BarsAgo1
        {
            // The two corners are stored independently, and nothing requires the first to be
            // earlier or lower than the second.
            get; set;
        }

        /// <summary>
        /// Gets or sets the bars ago.
        /// </summary>
        /// <value>The bars ago.</value>
        public int BarsAgo2
        {
            // Equal offsets are accepted as given, so both corners may share one bar.
            get; set;
        }

        /// <summary>
        /// Gets or sets the X1.
        /// </summary>
        /// <value>The X.</value>
        public DateTime X1 { get; set; }

        /// <summary>
        /// Gets or sets the X2.
        /// </summary>
        /// <value>The X.</value>
        public DateTime X2 { get; set; }

        /// <summary>
        /// Gets or sets the Y1.
        /// </summary>
        /// <value>The Y.</value>
        public double Y1 { get; set; }

        /// <summary>
        /// Gets or sets the Y2.
        /// </summary>
        /// <value>The Y.</value>
        public double Y2 { get; set; }

        /// <summary>
        /// Gets or sets the pen.
        /// </summary>
        /// <value>The pen.</value>
        public Pen Pen { get; set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color { get; set; }

        /// <summary>
        /// Gibt eine <see cref="T:System.String"/> zurück, die das aktuelle <see cref="T:System.Object"/> darstellt.
        /// </summary>
        /// <returns>
        /// Eine <see cref="T:System.String"/>, die das aktuelle <see cref="T:System.Object"/> darstellt.
        /// </returns>
        public override string ToString()
		{
			// This builder gets no fields before it is returned, so the text is whatever an empty
			// DelimitedStringBuilder yields.
			var s = new DelimitedStringBuilder { Delimiter = ToStringHelper.Pipe };
			return s.ToString();
		}
		#endregion
    }
}
