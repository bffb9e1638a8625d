using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace ValbeZa.Controls.DataGridViewRating
{
	public class AlroniaDataGridViewRatingCell : DataGridViewImageCell
	{
		private double? ratingValue;
		Bitmap StarImage;
		private DataGridViewRatingDisplayStyle m_DisplayStyle = DataGridViewRatingDisplayStyle.Star;

		public DataGridViewRatingDisplayStyle DisplayStyle
		{
			get
			{
				return this.m_DisplayStyle;
			}
			set
			{
				this.m_DisplayStyle = value;
			}
		}

		public sealed override Type ValueType
		{
			get
			{
				return typeof(double?);
			}
			set
			{
				if (value != null && value != typeof(double?))
				{
					throw new InvalidOperationException("Value Type must be double", null);
				}
				base.ValueType = typeof(double?);
			}
		}

		public AlroniaDataGridViewRatingCell()
			: base()
		{
		}

		protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
		{
			return new Size(Convert.ToInt32(0 + cellStyle.Padding.Horizontal), Convert.ToInt32(0 + cellStyle.Padding.Vertical));
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			//Draws cell background and border
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

			// Determine the size of the star to be drawn.
			int starWidth;
			int starHeight;

			// Get the rating out of the cell value.
			ratingValue = value as double?;
			// A null or non-double value is drawn as a rating of 0.
			double rating = ratingValue ?? 0;

			// Calculate the width and height of a single star image based on the value of the cell styles padding.
			int width = cellBounds.Width - cellStyle.Padding.Horizontal;
			int height = cellBounds.Height - cellStyle.Padding.Vertical;

			// Calculate the number of stars to display based on the width 
			// and the current desired star padding (this is a constant value.)
			// Each star consists of eight path points therefore, the height  
			// and width are calculated as every eighth half integer.
			int starsToDraw;
			switch (this.DisplayStyle)
			{
				case DataGridViewRatingDisplayStyle.Star:
					{
						// In Star style each star takes width / 16. With width 160 that gives a
						// starWidth of 10 and a starsToDraw of round(80 / 160 - 1) = 0.
						starWidth = width / 16;  // Stars are drawn on incremental half values so '(width = 8 * nickel) / 2' is actual star width.
						starHeight = height / 16;
						starsToDraw = (int)Math.Round((((double)(width / 2)) / ((double)(starWidth * 16))) - 1);
						break;
					}
				case DataGridViewRatingDisplayStyle.Nickel:
					{
						starWidth = width / 10;
						starHeight = height / 10;
						starsToDraw = (int)Math.Round((((double)width) / ((double)(starWidth * 10))) - 1);
						break;
					}
				case DataGridViewRatingDisplayStyle.Dime:
				default:
					{
						starWidth = width / 5;
						starHeight = height / 5;
						starsToDraw = (int)Math.Round((((double)width) / ((double)(starWidth * 5))) - 1);
						break;
					}
			}
			// With starsToDraw at 1 the divisor is 0, and float division then gives infinity or
			// NaN rather than an exception.
			float starGap = ((float)width - (float)(starWidth * starsToDraw)) / (starsToDraw - 1);

			// The following is a modified method for calculating the number of stars
			// to display based on the maximum number of stars that can be displayed  
			// entirely.
			int maximumStars;
			if (this.DisplayStyle == DataGridViewRatingDisplayStyle.Star)
			{
				// Integer division runs before Floor. In Star style width 160 with starWidth 10
				// gives 160 / 10 / 2 = 8.
				maximumStars = (int)Math.Floor((decimal)(width / starWidth) / 2);
			}
			else
			{
				maximumStars = (int)Math.Floor((decimal)(width / starWidth));
			}

			// get the new drawing bitmap

			Bitmap newStar = new Bitmap(cellBounds.Width, cellBounds.Height);
			Graphics starDraw = Graphics.FromImage(newStar);
			Rectangle r = new Rectangle(0, 0, cellBounds.Width, cellBounds.Height);
			starDraw.FillRectangle(new SolidBrush(Color.White), r);


			// Draw stars and black border
			for (int i = 0; i <= starsToDraw; i++)
			{
				Point[] starArray = GetStarArray(cellStyle.Padding.Left + (int)((starWidth + starGap) * i), cellStyle.Padding.Top, this.DisplayStyle);

				// only draws the star if it should be drawn, i.e. if it is not above the cell value
				if (i < maximumStars)
				{
					if ((double)i <= rating - 1)
					{
						// draw with gold
						starDraw.FillPolygon(new SolidBrush(Color.Gold), starArray);
						starDraw.DrawPolygon(new Pen(Color.Black), starArray);
					}
					else
					{
						// draw with white/nothing special
						starDraw.DrawPolygon(new Pen(Color.Black), starArray);
					}
				}
				else
				{
					// Stars past maximumStars wrap the rating with modulo. With rating 10 and 8
					// full stars, (10 - 1) % 8 = 1, so indexes up to 1 are filled.
					if ((double)i <= (rating - 1) % maximumStars)
					{
						starDraw.FillPolygon(new SolidBrush(Color.Gold), starArray);
						starDraw.DrawPolygon(new Pen(Color.Black), starArray);
					}
					else
					{
						starDraw.DrawPolygon(new Pen(Color.Black), starArray);
					}
				}
			}

			// draw the bitmap onto the current graphics object
			newStar.MakeTransparent(Color.White);
			graphics.DrawImage(newStar, cellBounds);
			starDraw.Dispose();
			newStar.Dispose();
		}

		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
			// Determine the size of the star to be drawn.
			int starWidth;
			int starHeight;
			// The width comes from the column and its default padding, not from the painted cell
			// bounds, so a cell with its own padding can map clicks differently from how it is
			// drawn.
			int cellWidth = this.DataGridView.Columns[e.ColumnIndex].Width - this.DataGridView.Columns[e.ColumnIndex].DefaultCellStyle.Padding.Horizontal;

			switch (this.DisplayStyle)
			{
				case DataGridViewRatingDisplayStyle.Star:
					{
						starWidth = cellWidth / 16; // Stars are drawn on incremental half values so '(width = 8 * nickel) / 2' is actual star width.
						starHeight = this.DataGridView.Columns[e.ColumnIndex].InheritedStyle.Font.Height / 16;
						break;
					}
				case DataGridViewRatingDisplayStyle.Nickel:
					{
						starWidth = cellWidth / 10;
						starHeight = this.DataGridView.Columns[e.ColumnIndex].InheritedStyle.Font.Height / 10;
						break;
					}
				case DataGridViewRatingDisplayStyle.Dime:
				default:
					{
						starWidth = cellWidth / 5;
						starHeight = this.DataGridView.Columns[e.ColumnIndex].InheritedStyle.Font.Height / 5;
						break;
					}
			}

			// Calculate the number of stars to display based on the width and the current desired star padding (this is a constant value.)
			// Each star consists of eight path points therefore, the height and width are calculated as every eighth half integer.
			int starsToDraw = (int)Math.Round((((double)cellWidth) / ((double)(starWidth * 5))) - 1); // Static 5-pointed star.

			// The following is a modified method for calculating the number of stars to display based on the maximum number of stars that can be displayed entirely.
			int maximumStars;
			if (this.DisplayStyle == DataGridViewRatingDisplayStyle.Star)
			{
				maximumStars = (int)Math.Floor((decimal)(cellWidth / starWidth) / 2);
			}
			else
			{
				maximumStars = (int)Math.Floor((decimal)(cellWidth / starWidth));
			}

			// If the cell width larger than the number of stars to display slightly larger based on the mouse location divided by the star width.
			if (maximumStars >= starsToDraw)
			{
				if (e.X > (starsToDraw * starWidth * 2))
				{
					// Past the last star the value is the exact fraction of the click position;
					// inside the stars it is rounded to a whole star. With starWidth 10 a click at
					// X 35 gives round(1.75) = 2.
					this.Value = (double)e.X / (double)(starWidth * 2);
				}
				else
				{
					this.Value = Math.Round((double)e.X / (double)(starWidth * 2)); // Round nearest integer
				}
			}
			else  // else modulus the mouse position over the star width and add the amount to the value.
			{
				int otherStarsToDraw = (int)Math.Floor(((decimal)starsToDraw / maximumStars));
				if (e.X > (maximumStars * (starWidth * 2)))
				{
					this.Value = otherStarsToDraw * maximumStars + ((double)e.X / (double)(starWidth * 2));
				}
				else
				{
					// e.X / (starWidth * 2) is integer division, so this rounds down instead of
					// rounding to the nearest star.
					this.Value = Math.Round((double)(e.X / (starWidth * 2)));  // else round nearest integer.
				}
			}

			this.DataGridView.InvalidateCell(this);

			// Marks the current cell dirty so the grid commits the new value.
			this.DataGridView.NotifyCurrentCellDirty(true);
		}

		/// <summary>
		/// Coordinates are fixed pixel offsets from left and top; the shapes do not scale with the
		/// star sizes computed above.
		/// </summary>
		private Point[] GetStarArray(int left, int top, DataGridViewRatingDisplayStyle displayStyle)
		{
			// A star polygon is fairly basic it consists of 
			// five points and five vertices. 
			// If the display style is a star, then the star is made up of 
			// ten points and five vertices). 

			switch (displayStyle)
			{
				case DataGridViewRatingDisplayStyle.Star:
					{
						// Note that the following array is intentionally 
						// ordered in this fashion to provide aesthetics. 
						// The array can be ordered sequentially if desired.
						Point[] startPointArray = {
						new Point(left + 8,   top),
						new Point(left + 10,  top + 4),
						new Point(left,       top + 6),
						new Point(left + 12,  top + 6),
						new Point(left + 2,   top + 10),
						new Point(left + 14,  top + 10),
						new Point(left + 4,   top + 14),
						new Point(left + 8,   top + 12),
						new Point(left + 12,  top + 14),
						new Point(left + 6,   top + 4),
						new Point(left + 6,   top + 4)};
						return startPointArray;
					}
				case DataGridViewRatingDisplayStyle.Nickel:
					{
						// A Nickel is like a star but with only eight points and four vertices.
						Point[] nickelPointArray = {
						new Point(left + 4,   top),
						new Point(left + 6,   top + 4),
						new Point(left,       top + 6),
						new Point(left + 6,   top + 8),
						new Point(left + 4,   top + 10),
						new Point(left + 8,   top + 6),
						new Point(left + 10,  top + 6),
						new Point(left + 6,   top + 4)};
						return nickelPointArray;
					}
				case DataGridViewRatingDisplayStyle.Dime:
				default:
					{
						// A Dime is like a star but with only six points and three vertices.
						Point[] dimePointArray = {
						new Point(left + 2, top),
						new Point(left + 4, top + 2),
						new Point(left + 0, top + 4),
						new Point(left + 4, top + 6),
						new Point(left + 0, top + 8),
						new Point(left + 4, top + 6),
						new Point(left + 8, top + 8),
						new Point(left + 4, top + 6),
						new Point(left + 8, top + 4),
						new Point(left + 4, top + 2),
						new Point(left + 2, top)};
						return dimePointArray;
					}
			}
		}
	}
}
