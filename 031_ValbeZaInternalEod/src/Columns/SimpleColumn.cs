namespace ValbeZa.Internal.Eod.Columns
{
	/// <summary>
	/// A column known only by the server's name for it.
	/// </summary>
	public sealed class SimpleColumn : Column
	{
		private readonly string _id;

		public SimpleColumn(string id)
		{
			_id = id;
		}

		public override string Id => _id;
	}
}
