using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;
using ValbeZa.Helper;


namespace ChartErrorChannelDrawings
{
    /// <summary>
    /// The ErrorChannel draws a base line between two bars together with lines bounding the max / min area around it.
    /// </summary>
	internal class ErrorChannelDrawing : DrawObjectBase<ChartErrorChannel>, IErrorChanel, IDrawObject
    {
        #region Constructor / Destructor
		/// <summary>
		/// Nothing is set here, so pen stays null and both times are DateTime.MinValue until
		/// assigned.
		/// </summary>
		public ErrorChannelDrawing()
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
            // The kind is a constant and does not depend on the two bar anchors.
            get { return DrawType.ErrorChannel; }
        }

        /// <summary>
        /// Gets or sets the bars ago.
        /// </summary>
        /// <value>The bars ago.</value>
        public int BarsAgo1
        {
            // Only bar offsets and times are held here, and no price is stored for either end.
            get; set;
        }

        /// <summary>
        /// Gets or sets the bars ago.
        /// </summary>
        /// <value>The bars ago.</value>
        public int BarsAgo2
        {
            // The two offsets are not compared, so their order and any equal values are stored
            // exactly as given.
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
        /// Gets or sets the pen.
        /// </summary>
        /// <value>The pen.</value>
        public Pen pen { get; set; }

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
