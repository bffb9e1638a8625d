namespace RequestBases
{
	/// <summary>
	/// Common base for request records; it holds no state of its own.
	/// </summary>
	internal abstract class RequestBase
	{
		protected RequestBase()
		{
		}
	}
}
