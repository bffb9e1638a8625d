/*
 * Helper control tied to a panel and a panel object, closed through LeaveOK or LeaveCancel, and
 * optionally modal.
 */
using System.Drawing.Drawing2D;


namespace DRASALIA
{	
	public interface IChartHelperControl
	{
        string Text { get; }
        ChartPanel Panel { get; }
        IChartPanelObject PanelObject { get; }
        void LeaveOK();
        void LeaveCancel();
        bool IsModal { get; set; }
	}
}
