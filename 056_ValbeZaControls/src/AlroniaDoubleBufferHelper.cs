using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Turns on double buffering of a control from outside it (the property is protected).
    /// </summary>
    public static class AlroniaDoubleBufferHelper
    {
        public static void SetDoubleBuffered(Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(control, true, null);
        }
    }
}
