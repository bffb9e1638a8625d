/*
 * Like the panel-object contract, but objects paint, hit-test and are selected against the whole
 * MarketChart instead of a panel.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace DRASALIA
{	
	public interface IChartTopObject
	{
        Type ObjectType { get; }
        void Paint(MarketChart ch, PaintEventArgs e);
        bool MouseTest(MarketChart ch, int x, int y, MouseOperation mop);
        void OnSelect(bool selected, MarketChart ch);
	}
}
