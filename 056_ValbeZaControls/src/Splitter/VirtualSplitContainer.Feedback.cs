using System.Windows.Forms;

namespace ValbeZa.Controls.Splitter
{
	public partial class VirtualSplitContainer
	{
		/// <summary>
		/// Shows or hides the drag bar: the parent control repaints the splitter area, where
		/// PaintSplitterFeedback draws the bar while a drag is in progress.
		/// </summary>
		private void UpdateSplitterFeedback(bool show = true)
		{
			if (dragFeedback != null && dragFeedback.FeedbackPanel != null)
			{
				dragFeedback.FeedbackPanel.Visible = show;
				dragFeedback.UpdatePanel();
			}
			ParentControl?.Invalidate(bounds);
		}
	}
}
