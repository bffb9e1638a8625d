using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ChartFibonacciRetracementDrawings
{
	/// <summary>
	/// The Fibonacci retracements draws horizontal lines located at Fibonacci retracement levels between two anchor points.
	/// </summary>
	internal class FibonacciRetracementDrawing : DrawObjectBase<ChartFibonacciRetracements>, IFibonacciRetracements, IDrawObject
	{
		#region Constructor / Destructor
		/// <summary>
		/// Nothing is set here, so Pen stays null and both prices are 0. ShowString starts true
		/// through its initializer.
		/// </summary>
		public FibonacciRetracementDrawing()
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
			// The kind is a constant and does not depend on the anchors or the ShowString setting.
			get { return DrawType.FibonacciRetracement;  }
		}

		/// <summary>
		/// Gets or sets the bars ago.
		/// </summary>
		/// <value>The bars ago.</value>
		public int BarsAgo1
		{
			// The anchors are not ordered, so Y1 may be above or below Y2. Equal prices give no
			// height between the anchors.
			get; set;
		}

        /// <summary>
        /// Gets or sets the bars ago.
        /// </summary>
        /// <value>The bars ago.</value>
        public int BarsAgo2
        {
            // Equal offsets are accepted as given, so both anchors may share one bar.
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
        /// Gets or sets the show string.
        /// </summary>
        /// <value>The show string.</value>
		public bool ShowString { get; set; } = true;

        /// <summary>
        /// Gets or sets the pen.
        /// </summary>
        /// <value>The pen.</value>
        public Pen Pen { get; set; }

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
