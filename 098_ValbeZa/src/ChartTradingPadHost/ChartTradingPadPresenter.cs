using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.ChartManager;
using ValbeZa.Controls;
using ValbeZa.Controls.Emulation;
using ValbeZa.Controls.Emulation.ToolbarItems;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ChartTradingPadHost
{
	internal sealed class ChartTradingPadPresenter
	{
		private readonly CtlChart chart;

		private readonly Control anchorControl;

		private readonly ButtonGroups.ButtonEmulationPanel buttonPanel;

		private bool isTradingPadChecked;

		private readonly FeaturesAvailabilityHandler featuresAvailabilityHandler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChartTradingPadPresenter(CtlChart chart, Control anchorControl, ButtonGroups.ButtonEmulationPanel buttonPanel, FeaturesAvailabilityHandler featuresAvailabilityHandler)
		{
			this.chart = chart;
			this.anchorControl = anchorControl;
			this.buttonPanel = buttonPanel;
			this.featuresAvailabilityHandler = featuresAvailabilityHandler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Initialize()
		{
			RestoreTradingPadState(chart.Core.ChartManager.TradingPadTemplates);
#if UNRESOLVED_API // the built chart's panels have no PanelProperties.ShowTradingPad (it shows a pad through ShowHideTradingPanel)
			// The pad is always shown on the first chart panel; First() throws if the chart has no
			// panels.
			chart.ChartPanels.First().PanelProperties.ShowTradingPad = true;
#endif
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RestoreTradingPadState(IEnumerable<IChartTradingPadTemplate> templates)
		{
			try
			{
				// State is restored only once, and only when exactly one template exists. With
				// zero or several templates nothing is restored.
				if (!isTradingPadChecked && templates.Count() == 1)
				{
					IChartTradingPadTemplate template = templates.FirstOrDefault();
					if (template != null)
					{
#if UNRESOLVED_API // the built chart has no toolbars (ToolStrips, ToolbarButtonGroup, checkable ButtonEmulation controls of another generation)
						// If the "Trading" group or the button whose Tag matches the template name
						// is missing, this chain throws. The catch below then leaves the state
						// unchecked.
						isTradingPadChecked = chart.ToolStrips.OfType<ToolbarButtonGroup>().FirstOrDefault((ToolbarButtonGroup g) => g.Name == "Trading").Controls.OfType<ButtonEmulation>().FirstOrDefault((ButtonEmulation b) => Convert.ToString(b.Tag) == template.Name).IsChecked;
#endif
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEnabled(bool enabled)
		{
			buttonPanel.BackColor = ((!enabled) ? SystemColors.Control : Color.LightGreen);
			buttonPanel.ForeColor = ((!enabled) ? SystemColors.ControlText : Color.Black);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDropdownOpen(object sender, EventArgs e)
		{
#if UNRESOLVED_API // 056's ButtonEmulation has no owner control; the template selection popup CtlSelectTradingPadTemplate is another generation's
			CtlSelectTradingPadTemplate ownerAsUserControl = buttonPanel.OwnerAsButtonEmulation.OwnerAsUserControl;
			ownerAsUserControl.Show(anchorControl, new Point(anchorControl.Location.X, anchorControl.Height));
#endif
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
			// Removing before adding keeps exactly one subscription, so repeated calls make
			// OnFeatureAvailabilityUpdated run only once per update.
			featuresAvailabilityHandler.FeaturAvailabilityUpdated -= new FeatureAvailabilityEventHandler(OnFeatureAvailabilityUpdated);
			featuresAvailabilityHandler.FeaturAvailabilityUpdated += new FeatureAvailabilityEventHandler(OnFeatureAvailabilityUpdated);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFeatureAvailabilityUpdated(FeatureAvailabilityEventArgs e)
		{
			// Non-null args mean an error for a feature. Only the trading-pad feature is handled,
			// and the message is shown on the chart's UI thread.
			if (e != null)
			{
				if (e.FeatureId != "ChartTradingPad")
				{
					return;
				}
				if (!chart.InvokeRequired)
				{
					e.RaiseError(new Action(ShowFeatureNotAvailableMessage));
					return;
				}
				chart.Invoke((Action)delegate
				{
					e.RaiseError(new Action(ShowFeatureNotAvailableMessage));
				});
				return;
			}
#if UNRESOLVED_API // 056's ButtonEmulation has no check state, dropdown, colour scheme, owner chart or selection popup (a toolbar button of another generation)
			// Null args mean availability changed. The button is reconfigured only while its
			// anchor is visible.
			if (anchorControl.Visible)
			{
				ButtonEmulation button = buttonPanel.OwnerAsButtonEmulation;
				if (featuresAvailabilityHandler.IsAvailable)
				{
					button.IsEnabled = true;
					button.ClearAllColors();
					// Removing before adding keeps exactly one dropdown handler even after
					// repeated availability updates.
					button.DroopdownOpen -= OnDropdownOpen;
					button.DroopdownOpen += OnDropdownOpen;
				}
				else
				{
					// Unavailable: the pad is unchecked, reopening is turned off, and the dropdown
					// is detached from both button and panel. The button stays enabled so a click
					// can show the upgrade hint.
					button.IsChecked = false;
					button.OwnerChart.AttachedWindow.ReopeningStatus = ReopeningStatus.Off;
					button.Image = Resources.UpgradeGradient32x32;
					button.IsEnabled = true;
					button.DroopdownOpen -= OnDropdownOpen;
					buttonPanel.DroopdownOpen -= OnDropdownOpen;
					button.ColorScheme = AlroniaColorScheme.OrangeLineRectangle;
					button.UpdateLocalColorAsync();
				}
				CtlSelectTradingPadTemplate ownerAsUserControl = button.OwnerAsUserControl;
				bool isAvailable = featuresAvailabilityHandler.IsAvailable;
				// The selection control's mode follows the same availability flag, so its content
				// matches the button state.
				ownerAsUserControl.Mode = (isAvailable ? ChartTradingPadTemplateSelectionMode.Normal : ChartTradingPadTemplateSelectionMode.FunctionNotAvailable);
			}
#endif
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowFeatureNotAvailableMessage()
		{
#if UNRESOLVED_API // StringTable hides the caption (not decoded); NHibernateHelper's licence emulation, Translator and DisplayMessageBox are another generation's
			// The licence group text is inserted as {1} in the translated message, with line
			// breaks as {0}.
			string chartTradingPadTradingEnabledGroup = NHibernateHelper.Settings.LicenseEmulation.ChartTradingPadTradingEnabledGroup;
			DisplayMessageBox.ShowMessageBox(Translator.Translate("This{0}action is only available with one of the following{0}algo trading profiles: {1}{0}Bitte buchen Sie ein entsprechendes Produkt.", Environment.NewLine, chartTradingPadTradingEnabledGroup), Translator.Translate("Functions not available"), useOmbreBorderDialog: false, StringTable.Get(68244750));
#endif
		}
	}
}
