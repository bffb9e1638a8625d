/*
 * Links chart price objects: two order bars, an order bar and a price alert, two alerts, or a
 * collection of order bars. The link is grouped by an order group kind that defaults to OCO. The
 * constructors and Set overloads name these pairings, and the collection constructor hands its
 * bars to UpdateItems. Fields hold the linked bars and alerts, a cancel button width, and x
 * offsets for the left, right and vertical connecting lines. In the code here, Order1 and Order2
 * return null and Paint draws nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using DRASALIA.Tags;

namespace DRASALIA
{

    public class ChartOrderConnection : Taggable, IChartPanelObject, IChartJunctionObject
    {
        private ChartPriceAlert _bevestigenPreisAlarmieren;
        private ChartPriceAlert _bevestigenPreisAlarm;

        #region Initialize
        private ChartTraderBar[] _orders;
        private ChartTraderBar _orderOrder1;
        private ChartTraderBar _orderOrder2;
        private int _absorptionCancelButtonWidth = 0;
        /// <summary>
        /// Read from AppSettings when each instance is created, so a later change to the setting
        /// does not move existing connections.
        /// </summary>
        private int _leftLineXOffset = AppSettings.OCOLineXOffset;
        private int _rightLineXOffset;
        private int _verticalLineXOffset;


        /// <summary>
        /// Defines if the OCO connection might be removed (selected by two or more orders)
        /// </summary>
        public bool RemoveAllowed => true;

        /// <summary>
        /// A public field, so callers can change the kind after construction; it stays OCO unless
        /// changed.
        /// </summary>
        public OrderGroupKind GroupKind = OrderGroupKind.OCO;

        #endregion Intialize


        #region Construction
        public ChartOrderConnection(ChartTraderBar order1, ChartTraderBar order2)
        {
        }

        public ChartOrderConnection(ChartTraderBar order, ChartPriceAlert priceAlert)
        {
        }

        public ChartOrderConnection(ChartPriceAlert priceAlert1, ChartPriceAlert priceAlert2)
        {
        }

        public ChartOrderConnection(IEnumerable<ChartTraderBar> traderBars)
        {
            UpdateItems(traderBars);
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Always 0, so no room is reserved for a cancel button.
        /// </summary>
        public int CancelButtonWidth => 0;

        public int Pixel
        {
            get
            {
                return 0;
            }
            // Assignments are discarded; the getter always returns 0.
            set { }
        }

        public IChartPriceObject Order1 => null;

        public IChartPriceObject Order2 => null;

        #endregion Properties


        #region Sets
        public void Set(ChartTraderBar order1, ChartTraderBar order2)
        {
        }

        public void Set(ChartTraderBar order, ChartPriceAlert alert)
        {
        }

        public void Set(ChartPriceAlert alert1, ChartPriceAlert alert2)
        {
        }

        private void UpdateItems(IEnumerable<ChartTraderBar> traderBars)
        {
        }

        public void Clear()
        {
        }

        #endregion Sets

        #region Overrides

        public Type ObjectType => null;



        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        }


        private double GetBottomValue(ChartPanel panel)
        {
            return 0;
        }

        private double GetTopValue(ChartPanel panel)
        {
            return 0;
        }

        Pen CreatePen(TagChartOrderConnectionAppearance appearance)
        {
            return null;
        }



        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {

            return true;
        }

        public void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {


            return null;
        }

        public void Sync(IChartPanelObject sourceObject)
        {
        }

        #endregion



    }

}
