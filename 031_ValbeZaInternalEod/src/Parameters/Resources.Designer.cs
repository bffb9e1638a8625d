namespace ValbeZa.Internal.Eod.Parameters
{
	/// <summary>
	/// The names of the screener's filter groups.
	/// </summary>
	public static class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("ValbeZa.Internal.Eod.Parameters.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		public static global::System.Globalization.CultureInfo Culture { get; set; }

		public static string Geography
		{
			get { return ResourceManager.GetString("Geography", Culture); }
		}

		public static string Miscellaneous
		{
			get { return ResourceManager.GetString("Miscellaneous", Culture); }
		}

		public static string Earnings
		{
			get { return ResourceManager.GetString("Earnings", Culture); }
		}

		public static string Price
		{
			get { return ResourceManager.GetString("Price", Culture); }
		}

		public static string Return
		{
			get { return ResourceManager.GetString("Return", Culture); }
		}

		public static string FinancialRatios
		{
			get { return ResourceManager.GetString("FinancialRatios", Culture); }
		}

		public static string FloatShort
		{
			get { return ResourceManager.GetString("FloatShort", Culture); }
		}

		public static string InstitutionalTransactions
		{
			get { return ResourceManager.GetString("InstitutionalTransactions", Culture); }
		}
	}
}
