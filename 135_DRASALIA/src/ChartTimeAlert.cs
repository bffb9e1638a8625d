/*
 * A vertical line at a given time that reports its own type as ChartTimeAlert.
 */
namespace DRASALIA
{
	public class ChartTimeAlert : ChartVerticalLine
	{
		public ChartTimeAlert(System.DateTime pos) : base(pos)
		{
		}

		public override System.Type ObjectType
		{
			get
			{ 
				return typeof(ChartTimeAlert);
			}
		}
	}
}
