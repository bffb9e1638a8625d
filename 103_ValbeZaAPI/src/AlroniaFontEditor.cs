using System.Drawing.Design;

namespace ValbeZa.API
{
    /// <summary>
    /// Font editor of the property grid for the font properties of columns.
    /// </summary>
    public class AlroniaFontEditor : FontEditor
    {
    }
}
