namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// A range of whole numbers from Begin to End.
	/// </summary>
	public interface IInt32Range
	{
		int Begin { get; }

		int End { get; }
	}

	public class Int32Range : IInt32Range
	{
		public Int32Range(int begin, int end)
		{
			Begin = begin;
			End = end;
		}

		public int Begin { get; }

		public int End { get; }
	}
}
