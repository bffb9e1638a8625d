/*
 * Declares Concat as an extension method on ChartTemplateItem, taking a second template and a
 * ChartTemplatePart. Because it is an extension, callers write it as template.Concat(other, part).
 */
using ValbeZa.ChartManager.Properties;
using ValbeZa.Plugins;
using DRASALIA;
using Bar = ValbeZa.Plugins.Bar;
using MessageBox = ValbeZa.Plugins.MessageBox;
using MessageBoxButtons = System.Windows.MessageBoxButton;
using MessageBoxIcon = System.Windows.MessageBoxImage;
using GuiLib = ValbeZa.UserControls.GuiLib;
using ChartUserControl = ValbeZa.UserControls.ChartUserControl;

namespace ValbeZa.ChartManager;

public static class ChartTemplateItemExtensions
{
	public static void Concat(this ChartTemplateItem template, ChartTemplateItem chartTemplate, ChartTemplatePart chartTemplatePart)
	{
	}
}
