namespace ValbeZa.Internal.Eod.Parameters
{
	/// <summary>
	/// The query language's limit on the number of rows a screen returns: take->50.
	/// </summary>
	public static class TakeParameter
	{
		public const string OqlTakeParameter = "take";
	}
}
