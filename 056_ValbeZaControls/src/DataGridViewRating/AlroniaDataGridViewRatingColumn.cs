using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.Controls.DataGridViewRating
{
	public class AlroniaDataGridViewRatingColumn : DataGridViewImageColumn
	{
		/// <summary>
		/// The star count is stored and exposed to the designer, but the cell does not read it.
		/// </summary>
		private int starCount = 5; //default is 5 stars

		[DefaultValue(5)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] //will keep the value of this property over restarts
		public int StarCount
		{
			get
			{
				return this.starCount;
			}
			set
			{
				starCount = value;
			}
		}

		public AlroniaDataGridViewRatingColumn()
		{
			CellTemplate = new AlroniaDataGridViewRatingCell();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}

			set
			{
				// Ensure that the cell used for the template is a AlroniaDataGridViewRatingCell.
				if (value != null &&
				   !value.GetType().IsAssignableFrom(typeof(AlroniaDataGridViewRatingCell)))
				{
					throw new InvalidCastException("Must be a AlroniaDataGridViewRatingCell");
				}
				base.CellTemplate = value;
			}
		}
	}
}
