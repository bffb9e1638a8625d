namespace DRASALIA
{
	public partial class ChartEllipse
	{
		private enum MouseAction
		{
			None,
			MovePoint1,
			MovePoint2,
			MoveEntireDrawing,
		}
	}
}
