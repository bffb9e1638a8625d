using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ChartDiamondDrawings
{
    /// <summary>
    /// The Diamond draws a selectable diamond at the specified date / time and price.
    /// </summary>
	internal class DiamondDrawing : DrawObjectBase<ChartDiamond>, IDiamond, IDrawObject
    {
        #region Constructor / Destructor
		/// <summary>
		/// Nothing is set here, so BarsAgo and Y start at 0, X at DateTime.MinValue and Color at
		/// Color.Empty until assigned.
		/// </summary>
		public DiamondDrawing()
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
            // The kind is a constant and does not depend on the anchor or the colour.
            get { return DrawType.Diamond; }
        }

        /// <summary>
        /// Gets or sets the bars ago.
        /// </summary>
        /// <value>The bars ago.</value>
        public int BarsAgo
        {
            // Any int is accepted without checks, so callers must keep the bar offset valid for
            // the chart themselves.
            get; set;
        }

        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        /// <value>The X.</value>
        public DateTime X { get; set; }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        /// <value>The Y.</value>
        public double Y { get; set; }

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
			var s = new DelimitedStringBuilder { Delimiter = ToStringHelper.Pipe };
			return s.ToString();
		}
		#endregion
    }
}
