namespace DRASALIA
{
	public partial class DataIndicator
	{
		public DataIndicator() : this(null, DataChartBehavior.Default)
		{
		}
	}
}
