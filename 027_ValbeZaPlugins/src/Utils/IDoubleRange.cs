namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// A range of values from Begin to End.
	/// </summary>
	public interface IDoubleRange
	{
		double Begin { get; }

		double End { get; }
	}
}
