// Stand-in for the Nevron UI toolkit (not served by any package registry): the tab alignment
// that 027 AlignExtensions.ToTabAlign maps an Align value onto.
namespace Nevron.UI.WinForm.Controls
{
	public enum TabAlign
	{
		Top,
		Bottom,
		Left,
		Right
	}
}
