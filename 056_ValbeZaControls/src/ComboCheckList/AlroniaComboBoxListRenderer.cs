/*
 * Nevron combo box renderer that overrides text and item drawing and picks each item's text color
 * from the current text skin.
 */
using System.Drawing;
using Nevron.UI;
using Nevron.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.ComboCheckList
{
	internal class AlroniaComboBoxListRenderer : NComboBoxRenderer
	{
		#region Protected members
		
		protected override void DrawText(Graphics g)
		{
		}
		
		/// <summary>
		/// Gets the text color of the specified list box item
		/// </summary>
		protected override Color GetTextColor(NListBoxItem item)
		{
            NTextSkin textSkin = GetTextSkin();
            // With no text skin set, enabled items fall back to black.
            Color color = (textSkin != null) ? textSkin.Color : Color.Black;

            // A disabled item is light gray whatever the skin says, so this check overrides the
            // color chosen above.
            if(!item.Enabled)
                return Color.LightGray;

            return color;
        }

        public override void DrawItem(Graphics g, NListBoxItem item) {}
        
        public Rectangle AddValueTextBoxRect(Rectangle parentRect)
        {
			return Rectangle.Empty;
		}

        #endregion
   }
}
