/*
 * Read-only contract giving a display flag, a background color, and the sizes and offsets needed
 * to place buttons beside a control box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.CaptionButtons.Environments
{
	interface IGraphicsEnvironment
	{
		bool IsDisplayed { get; }
		
		Color BackColor { get; }
		
		Size ControlBoxSize { get; }
		
		Point ButtonOffset { get; }
		
		Size FrameBorder { get; }
		
		Size SystemButtonSize { get; }
	}
}
