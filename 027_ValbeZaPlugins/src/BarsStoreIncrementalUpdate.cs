
namespace ValbeZa.Plugins
{
	/// <summary>
	/// One price-bar change plus the quote and tick counts that came with it.
	/// </summary>
	public sealed class BarsStoreIncrementalUpdate
	{
		private readonly Bar _Bar;

		public Bar Bar => this._Bar;

		public Level1Quote Quote { get; set; }

		public int Ticks4LastBar { get; set; }

		public long TotalTicks { get; set; }

		public BarsStoreIncrementalUpdate(Bar bar)
		{
			this._Bar = bar;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Only the same instance compares equal here, consistent with the constant hash code.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}
	}
}
