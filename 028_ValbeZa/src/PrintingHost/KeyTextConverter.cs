using System.Windows.Forms;

namespace PrintingHost
{
    /// <summary>
    /// Turns a key combination into the text printed in the key map.
    /// </summary>
    internal delegate string KeyTextConverter(Keys keys);
}
