/*
 * Applies chosen Nevron UI appearance settings through Bootstrap, which runs ApplyPalette before
 * ApplyFrame.
 */
using ValbeZa.Plugins;
using Nevron.Imaging.Office2007;
using Nevron.Licensing;
using Nevron.UI;
using Nevron.UI.WinForm.Compatibility;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Shapes;

namespace ValbeZa.Helper.Gui
{
	public sealed class
		ValbeZaUtilWindowsEnvironmentBootstraper
	{
		public NPalette Pallete
		{
			get;
			set;
		}

        public PredefinedFrame PredefinedFrame
		{
			get;
			set;
		}

        public void
			Bootstrap()
		{
			ApplyPalette();

			ApplyFrame();
		}

		private void ApplyPalette()
		{
			// Copies into the global NUIManager palette only when one was assigned, so a null
			// Pallete keeps the current palette unchanged.
			if (Pallete != null)
				NUIManager.Palette.CopyFrom(Pallete);
		}

		private void ApplyFrame()
		{
		}
	}
}
