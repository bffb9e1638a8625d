using System;

namespace DRASALIA
{
	public partial class TickBar
	{
		/// <summary>
		/// The bar's time, read as DT by the data charts.
		/// </summary>
		public DateTime DT
		{
			get { return Date; }
			set { Date = value; }
		}

		/// <summary>
		/// The bar's value, read as Data by the data charts.
		/// </summary>
		public virtual double Data
		{
			get { return Value; }
			set { Value = value; }
		}

		public static TickBar Clone(TickBar bar)
		{
			return (TickBar)bar.MemberwiseClone();
		}
	}
}
