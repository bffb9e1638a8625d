/*
 * Receives the panel when the object is added to it or removed from it.
 */
namespace DRASALIA
{	
	public interface IChartObjectsNotifyReceiver
	{
        void OnAdded(ChartPanel panel);
        void OnRemoved(ChartPanel panel);
	}
}
