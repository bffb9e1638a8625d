using System.Drawing;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The current skin's shared values: the splitter line colour of grids and split containers, and the Windows
    /// font size (in percent, 50 to 100) that scaled grids set.
    /// </summary>
    public static class AlroniaSkin
    {
        public static Color grid_Splitter_LineColor = SystemColors.ControlDark;

        public static int WindowsFontSize { get; private set; } = 100;

        public static void SetWindowsFontSize(int size)
        {
            WindowsFontSize = size;
        }
    }
}
