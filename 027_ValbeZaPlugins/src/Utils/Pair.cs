namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// Two values kept together.
	/// </summary>
	public class Pair<TFirst, TSecond>
	{
		public Pair()
		{
		}

		public Pair(TFirst first, TSecond second)
		{
			First = first;
			Second = second;
		}

		public TFirst First { get; set; }

		public TSecond Second { get; set; }

		public void Deconstruct(out TFirst first, out TSecond second)
		{
			first = First;
			second = Second;
		}
	}

	public static class Pair
	{
		public static Pair<TFirst, TSecond> Create<TFirst, TSecond>(TFirst first, TSecond second)
		{
			return new Pair<TFirst, TSecond>(first, second);
		}
	}
}
