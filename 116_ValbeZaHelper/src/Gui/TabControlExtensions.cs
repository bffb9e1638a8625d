/*
 * Returns the first tab page marked Selected, or null when there are no pages or none is selected.
 */
using System.Linq;

using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Helper.Gui;

public static class TabControlExtensions
{
    public static NTabPage GetSelectedTab(this NTabControl nTabControl) => 
        nTabControl.TabPages.Cast<NTabPage>().FirstOrDefault(tp => tp.Selected);
}
