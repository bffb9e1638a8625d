namespace ValbeZa.Internal.Eod
{
	/// <summary>
	/// An entry of a pick list: the id it stands for and its text.
	/// </summary>
	public sealed class AlroniaItem
	{
		public AlroniaItem(string id, string displayName)
		{
			Id = id;
			DisplayName = displayName;
		}

		public string Id { get; }

		public string DisplayName { get; }

		/// <summary>
		/// The text in the user's language: the display names already come from the localized resources.
		/// </summary>
		public string LocalizedDisplayName => DisplayName;

		public override string ToString() => DisplayName;
	}

	/// <summary>
	/// The screener API releases; under MT5_API_V1 the pick lists show their localized texts.
	/// </summary>
	public enum eRATM
	{
		V1,
		MT5_API_V1
	}

	/// <summary>
	/// The API release the screener runs against (RATM.MT5_API_V1 holds it).
	/// </summary>
	public static class RATM
	{
		public static eRATM MT5_API_V1 { get; set; } = eRATM.V1;
	}
}
