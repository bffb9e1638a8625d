using System;

namespace DRASALIA
{
	public sealed partial class ProjectionPoint
	{
		public DateTime Time
		{
			get { return X; }
			set { X = value; }
		}

		public double Price
		{
			get { return Y; }
			set { Y = value; }
		}
	}
}
