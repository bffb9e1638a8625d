namespace ValbeZa.ChartManager.ActionBar
{
	using System;

	using ValbeZa.Helper;

	public class ActionPriceStyleItem : ActionItem
	{
		/// <summary>
		/// Style name is held as a string.
		/// </summary>
		private String type;

		public String Type
		{
			get { return null; }
			set { }
		}

		public override String ToString()
		{
			return null;
		}
	}
}
