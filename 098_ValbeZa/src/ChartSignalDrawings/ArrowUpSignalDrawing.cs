using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ChartSignalDrawings
{
	/// <summary>
	/// Draws an up arrow signal at the specified date / time and price.
	/// </summary>
	internal class ArrowUpSignalDrawing : DrawObjectBase<ChartSignal>, IArrowUp, IDrawObject
	{
		#region Constructor / Destructor
		/// <summary>
		/// Nothing is set here, so BarsAgo and Y start at 0, X at DateTime.MinValue, Color at
		/// Color.Empty and Size at null until a caller assigns them.
		/// </summary>
		public ArrowUpSignalDrawing()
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
			// The kind is fixed per class and does not change with any property value.
			get { return DrawType.ArrowUp; }
		}

        /// <summary>
        /// Gets or sets the bars ago.
        /// </summary>
        /// <value>The bars ago.</value>
        public int BarsAgo
        {
            // No range check is made, so zero, negative or out-of-range bar offsets are stored
            // exactly as given.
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
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public double? Size { get; set; }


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
