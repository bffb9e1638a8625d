/*
 * Declares a helper bound to one IChart that reads and sets bar back, outline and body colours by
 * bar time. It also converts pixel positions back into time and price. It is IDisposable, so
 * whoever holds it can release it.
 */
using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion  

    public interface IChartPanelManager : IDisposable
    {
        IChart Chart { get; }

        void SetBarBackColor(Color color, DateTime dateTime, bool bAll);
        Color GetBarBackColor(DateTime dateTime, bool bAll);
        void SetBarOutlineColor(Color color, DateTime dt);
        Color GetBarOutlineColor(DateTime dt);
        Color GetBarColor(DateTime dt);
        void SetBarColor(Color color, DateTime dt);

        /// <summary>
        /// The reverse direction of IChart.GetYByValue and IChart.GetXByBarDt: an int pixel goes
        /// in, and a price or DateTime comes out.
        /// </summary>
        double GetPriceByY(int y);
        DateTime GetDateTimeByX(int x);
    }
}
