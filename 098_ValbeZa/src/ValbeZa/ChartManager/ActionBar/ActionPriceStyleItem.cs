/*
 * A price-style action item named by a Type string.
 */
namespace ValbeZa.ChartManager.ActionBar
{
	using System;

	using ValbeZa.Helper;

	public class ActionPriceStyleItem : ActionItem
	{
		private String type;

		public String Type
		{
			get { return type; }
			set { type = value; }
		}

		public override String ToString()
		{
			// A null Type yields an empty button label.
			return type ?? String.Empty;
		}
	}
}
