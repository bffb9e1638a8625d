#undef DEBUG

namespace ValbeZa.ChartManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ValbeZa.Controls;
    using ValbeZa.Helper;
    using ValbeZa.Helper.Graphics;
    using ValbeZa.Plugins;
    using Nevron.UI.WinForm.Controls;

    internal sealed class SingletonServicesControl : UserControl
    {
        internal class CachedToolImage
        {
            internal ToolStripMenuItem GetMenuItem() => _menuItem;

            internal ToolbarCommand GetToolbarCommand() => _toolbarCommand;

            public Image GetImage() => _menuItem.Image == OriginalImage
                ? _menuItemImage
                : _menuItem.Image;

            public string GetImageKey() => _imageKey;

            private Image OriginalImage => _cachedImage;

            public void SetDarkMode(bool isDarkMode)
            {
                _menuItemImage = GetIconForTheme(isDarkMode);
            }

            internal Image GetIconForTheme(bool isDarkMode) =>
                isDarkMode ? GetDarkModeImage(_cachedImage) : _cachedImage;

            public CachedToolImage(ToolStripMenuItem menuItem, ToolbarCommand toolbarCommand)
            {
                _menuItem = menuItem;
                _toolbarCommand = toolbarCommand;
                _cachedImage = menuItem.Image;
                _menuItemImage = GetDarkModeImage(_cachedImage);
                _imageKey = menuItem.Name;
            }

            private static Image GetDarkModeImage(Image image) => ImageHelper.ConvertTo32BppPArgb(ImageUtils.LinkedAndColored(image, Color.White));

            private readonly ToolStripMenuItem _menuItem;

            private readonly ToolbarCommand _toolbarCommand;

            private readonly Image _cachedImage;

            private Image _menuItemImage;

            private readonly string _imageKey;
        }

        private static readonly List<CachedToolImage> CachedImagesForTools = new List<CachedToolImage>();

        internal static readonly Dictionary<string, CachedToolImage> CachedImagesUnique = new Dictionary<string, CachedToolImage>();

        private const string CmdToolPrefix = "cmdTool";

        private Control _prevParent;

        private System.Reflection.MethodInfo _getArrowRectMethod;

        private bool _contextMenuShowing;

        public ToolStripMenuItem[] RegularTemplateMenuItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingletonServicesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Raises the <see cref="E:System.Windows.Forms.UserControl.Load" />
        ///     event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NuiManagerOnGlobalPaletteChange(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ChangeIcons(bool isDarkMode)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetUpIcons()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetTradeMenuItemState(bool isEnabled, bool showChartGroup)
        {
        }

        /// <summary>
        /// The drawing tools of the chart's Drawings menu, with the type of the drawing each one draws.
        /// </summary>
        internal (ToolStripMenuItem menuItem, ToolbarCommand toolbarCommand, Type type)[] DrawingCommands
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new[]
                {
                    (cmdTrendLine, cmdToolTrendLine, typeof(DRASALIA.ChartTrendLine)),
                    (cmdHorizontalLine, cmdToolHorizontalLine, typeof(DRASALIA.ChartHorizontalLine)),
                    (cmdVerticalLine, cmdToolVerticalLine, typeof(DRASALIA.ChartVerticalLine)),
                    (cmdFreeHand, cmdToolFreeHand, typeof(DRASALIA.ChartFreeHand)),
                    (cmdRay, cmdToolRay, typeof(DRASALIA.ChartRay)),
                    (cmdArrowLine, cmdToolArrowLine, typeof(DRASALIA.ChartArrowLine)),
                    (cmdMirrorTrendLine, cmdToolMirrorTrendLine, typeof(DRASALIA.ChartMirrorTrendLine)),
                    (cmdTrendChannel, cmdToolTrendChannel, typeof(DRASALIA.ChartTrendChannel)),
                    (cmdSpeedLines, cmdToolSpeedLines, typeof(DRASALIA.ChartSpeedLines)),
                    (cmdGannFan, cmdToolGannFan, typeof(DRASALIA.ChartGannFan)),
                    (cmdTironeLevels, cmdToolTironeLevels, typeof(DRASALIA.ChartTironeLevels)),
                    (cmdRuler, cmdToolRuler, typeof(DRASALIA.ChartRuler)),
                    (cmdAndrewsPitchfork, cmdToolAndrewsPitchfork, typeof(DRASALIA.ChartAndrewsPitchfork)),
                    (cmdElliottWave, cmdToolElliottWave, typeof(DRASALIA.ChartElliottWave)),
                    (cmdErrorChannel, cmdToolErrorChannel, typeof(DRASALIA.ChartErrorChannel)),
                    (cmdQuadrantLines, cmdToolQuadrantLines, typeof(DRASALIA.ChartQuadrantLines)),
                    (cmdRaffRegression, cmdToolRaffRegression, typeof(DRASALIA.ChartRaffRegression)),
                    (cmdRectangle, cmdToolRectangle, typeof(DRASALIA.ChartRectangle)),
                    (cmdEllipse, cmdToolEllipse, typeof(DRASALIA.ChartEllipse)),
                    (cmdArc, cmdToolArc, typeof(DRASALIA.ChartArc)),
                    (cmdTriangle, cmdToolTriangle, typeof(DRASALIA.ChartTriangle)),
                    (cmdDot, cmdToolDot, typeof(DRASALIA.ChartDot)),
                    (cmdSquare, cmdToolSquare, typeof(DRASALIA.ChartSquare)),
                    (cmdDiamond, cmdToolDiamond, typeof(DRASALIA.ChartDiamond)),
                    (cmdArrowUp, cmdToolArrowUp, typeof(DRASALIA.ChartArrowUp)),
                    (cmdArrowDown, cmdToolArrowDown, typeof(DRASALIA.ChartArrowDown)),
                    (cmdArrowLeft, cmdToolArrowLeft, typeof(DRASALIA.ChartArrowLeft)),
                    (cmdArrowRight, cmdToolArrowRight, typeof(DRASALIA.ChartArrowRight)),
                    (cmdFibonacciRetracements, cmdToolFibonacciRetracements, typeof(DRASALIA.ChartFibonacciRetracements)),
                    (cmdFibonacciTimeZones, cmdToolFibonacciTimeZones, typeof(DRASALIA.ChartFibonacciTimeZones)),
                    (cmdFibonacciProjections, cmdToolFibonacciProjections, typeof(DRASALIA.ChartFibonacciProjections)),
                    (cmdFibonacciFan, cmdToolFibonacciFan, typeof(DRASALIA.ChartFibonacciFan)),
                    (cmdFibonacciArcs, cmdToolFibonacciArcs, typeof(DRASALIA.ChartFibonacciArcs)),
                };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitNevronFixStuff()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupBarTypes()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void CorrectToolbarLabels()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleUsageStatistics()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustWidth()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToolbarChartResize(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParentChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CmdToolCommandWithArrowOnPaint(object sender, DrawCommandEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCtxShareOrdersSetupShowing(object sender, CancelEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCtxShareOrdersSetupClosed(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCtxShareAnalysisShowing(object sender, CancelEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCtxShareAnalysisClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitializeComponent()
        {
            components = new Container();
            CmnChart = new AlroniaWinFormsContextMenu();
            cmdReloadChart = new ToolStripMenuItem("Reload chart") { Name = nameof(cmdReloadChart) };
            cmdIndicators = new ToolStripMenuItem("Indicators...") { Name = nameof(cmdIndicators) };
            cmdDrawings = new ToolStripMenuItem("Drawings") { Name = nameof(cmdDrawings) };
            cmdTrendLine = new ToolStripMenuItem("Trend line") { Name = nameof(cmdTrendLine) };
            cmdRemoveAllObjects = new ToolStripMenuItem("Remove all drawings") { Name = nameof(cmdRemoveAllObjects) };
            cmdHorizontalLine = new ToolStripMenuItem("Horizontal line") { Name = nameof(cmdHorizontalLine) };
            cmdVerticalLine = new ToolStripMenuItem("Vertical line") { Name = nameof(cmdVerticalLine) };
            cmdFreeHand = new ToolStripMenuItem("Free hand") { Name = nameof(cmdFreeHand) };
            cmdTemplates = new ToolStripMenuItem("Templates") { Name = nameof(cmdTemplates) };
            cmdTemplateLoad = new ToolStripMenuItem("Load") { Name = nameof(cmdTemplateLoad) };
            cmdTemplateSave = new ToolStripMenuItem("Save") { Name = nameof(cmdTemplateSave) };
            cmdTemplateSaveAs = new ToolStripMenuItem("Save as...") { Name = nameof(cmdTemplateSaveAs) };
            cmdTemplateRemove = new ToolStripMenuItem("Remove") { Name = nameof(cmdTemplateRemove) };
            cmdTradeVisualization = new ToolStripMenuItem("Trade visualization") { Name = nameof(cmdTradeVisualization) };
            cmdShowEntryExitMarkers = new ToolStripMenuItem("Entry and exit markers") { Name = nameof(cmdShowEntryExitMarkers) };
            cmdShowTradeLines = new ToolStripMenuItem("Trade lines") { Name = nameof(cmdShowTradeLines) };
            tssReloadData = new ToolStripSeparator();
            cmdAddPriceAlert = new ToolStripMenuItem("Add price alert") { Name = nameof(cmdAddPriceAlert) };
            tssAlerts = new ToolStripSeparator();
            cmdOrdersTemplates = new ToolStripMenuItem("Orders templates") { Name = nameof(cmdOrdersTemplates) };
            cmdOrdersTemplatesCreate = new ToolStripMenuItem("Create...") { Name = nameof(cmdOrdersTemplatesCreate) };
            cmdOrdersTemplatesDelete = new ToolStripMenuItem("Delete...") { Name = nameof(cmdOrdersTemplatesDelete) };
            cmdOrdersTemplatesSeparator = new ToolStripSeparator();
            cmdOrdersTemplates.DropDownItems.AddRange(new ToolStripItem[] { cmdOrdersTemplatesCreate, cmdOrdersTemplatesDelete, cmdOrdersTemplatesSeparator });
            cmdLineShapes = new ToolStripMenuItem("Lines") { Name = nameof(cmdLineShapes) };
            cmdGeometricShapes = new ToolStripMenuItem("Shapes") { Name = nameof(cmdGeometricShapes) };
            cmdChartMarkers = new ToolStripMenuItem("Markers") { Name = nameof(cmdChartMarkers) };
            cmdFiboShapes = new ToolStripMenuItem("Fibonacci") { Name = nameof(cmdFiboShapes) };
            cmdRay = new ToolStripMenuItem("Ray") { Name = nameof(cmdRay) };
            cmdArrowLine = new ToolStripMenuItem("Arrow line") { Name = nameof(cmdArrowLine) };
            cmdMirrorTrendLine = new ToolStripMenuItem("Mirror trend line") { Name = nameof(cmdMirrorTrendLine) };
            cmdTrendChannel = new ToolStripMenuItem("Trend channel") { Name = nameof(cmdTrendChannel) };
            cmdSpeedLines = new ToolStripMenuItem("Speed lines") { Name = nameof(cmdSpeedLines) };
            cmdGannFan = new ToolStripMenuItem("Gann fan") { Name = nameof(cmdGannFan) };
            cmdTironeLevels = new ToolStripMenuItem("Tirone levels") { Name = nameof(cmdTironeLevels) };
            cmdRuler = new ToolStripMenuItem("Ruler") { Name = nameof(cmdRuler) };
            cmdAndrewsPitchfork = new ToolStripMenuItem("Andrews pitchfork") { Name = nameof(cmdAndrewsPitchfork) };
            cmdElliottWave = new ToolStripMenuItem("Elliott wave") { Name = nameof(cmdElliottWave) };
            cmdErrorChannel = new ToolStripMenuItem("Error channel") { Name = nameof(cmdErrorChannel) };
            cmdQuadrantLines = new ToolStripMenuItem("Quadrant lines") { Name = nameof(cmdQuadrantLines) };
            cmdRaffRegression = new ToolStripMenuItem("Raff regression") { Name = nameof(cmdRaffRegression) };
            cmdRectangle = new ToolStripMenuItem("Rectangle") { Name = nameof(cmdRectangle) };
            cmdEllipse = new ToolStripMenuItem("Ellipse") { Name = nameof(cmdEllipse) };
            cmdArc = new ToolStripMenuItem("Arc") { Name = nameof(cmdArc) };
            cmdTriangle = new ToolStripMenuItem("Triangle") { Name = nameof(cmdTriangle) };
            cmdDot = new ToolStripMenuItem("Dot") { Name = nameof(cmdDot) };
            cmdSquare = new ToolStripMenuItem("Square") { Name = nameof(cmdSquare) };
            cmdDiamond = new ToolStripMenuItem("Diamond") { Name = nameof(cmdDiamond) };
            cmdArrowUp = new ToolStripMenuItem("Arrow up") { Name = nameof(cmdArrowUp) };
            cmdArrowDown = new ToolStripMenuItem("Arrow down") { Name = nameof(cmdArrowDown) };
            cmdArrowLeft = new ToolStripMenuItem("Arrow left") { Name = nameof(cmdArrowLeft) };
            cmdArrowRight = new ToolStripMenuItem("Arrow right") { Name = nameof(cmdArrowRight) };
            cmdFibonacciRetracements = new ToolStripMenuItem("Retracements") { Name = nameof(cmdFibonacciRetracements) };
            cmdFibonacciTimeZones = new ToolStripMenuItem("Time zones") { Name = nameof(cmdFibonacciTimeZones) };
            cmdFibonacciProjections = new ToolStripMenuItem("Projections") { Name = nameof(cmdFibonacciProjections) };
            cmdFibonacciFan = new ToolStripMenuItem("Fan") { Name = nameof(cmdFibonacciFan) };
            cmdFibonacciArcs = new ToolStripMenuItem("Arcs") { Name = nameof(cmdFibonacciArcs) };
            cmdLineShapes.DropDownItems.AddRange(new ToolStripItem[] { cmdRay, cmdArrowLine, cmdMirrorTrendLine, cmdTrendChannel, cmdSpeedLines, cmdGannFan, cmdTironeLevels, cmdRuler, cmdAndrewsPitchfork, cmdElliottWave, cmdErrorChannel, cmdQuadrantLines, cmdRaffRegression });
            cmdGeometricShapes.DropDownItems.AddRange(new ToolStripItem[] { cmdRectangle, cmdEllipse, cmdArc, cmdTriangle });
            cmdChartMarkers.DropDownItems.AddRange(new ToolStripItem[] { cmdDot, cmdSquare, cmdDiamond, cmdArrowUp, cmdArrowDown, cmdArrowLeft, cmdArrowRight });
            cmdFiboShapes.DropDownItems.AddRange(new ToolStripItem[] { cmdFibonacciRetracements, cmdFibonacciTimeZones, cmdFibonacciProjections, cmdFibonacciFan, cmdFibonacciArcs });
            foreach (ToolStripItem item in new ToolStripItem[] { cmdRay, cmdArrowLine, cmdMirrorTrendLine, cmdTrendChannel, cmdSpeedLines, cmdGannFan, cmdTironeLevels, cmdRuler, cmdAndrewsPitchfork, cmdElliottWave, cmdErrorChannel, cmdQuadrantLines, cmdRaffRegression, cmdRectangle, cmdEllipse, cmdArc, cmdTriangle, cmdDot, cmdSquare, cmdDiamond, cmdArrowUp, cmdArrowDown, cmdArrowLeft, cmdArrowRight, cmdFibonacciRetracements, cmdFibonacciTimeZones, cmdFibonacciProjections, cmdFibonacciFan, cmdFibonacciArcs })
                item.Click += HandleClick;
            cmdDrawings.DropDownItems.AddRange(new ToolStripItem[] { cmdTrendLine, cmdHorizontalLine, cmdVerticalLine, cmdFreeHand, cmdLineShapes, cmdGeometricShapes, cmdChartMarkers, cmdFiboShapes, cmdRemoveAllObjects });
            cmdTemplates.DropDownItems.AddRange(new ToolStripItem[] { cmdTemplateLoad, cmdTemplateSave, cmdTemplateSaveAs, cmdTemplateRemove });
            cmdTradeVisualization.DropDownItems.AddRange(new ToolStripItem[] { cmdShowEntryExitMarkers, cmdShowTradeLines });
            // Sharing into the community (Trader's Yard): the chart's picture, or with its working orders.
            tssSocialTrading = new ToolStripSeparator();
            cmdShareAnalysis = new ToolStripMenuItem("Share analysis") { Name = nameof(cmdShareAnalysis) };
            cmdShareChartAnalysisToZendaRia = new ToolStripMenuItem("Chart to Trader's Yard") { Name = nameof(cmdShareChartAnalysisToZendaRia) };
            cmdShareOrdersSetup = new ToolStripMenuItem("Share orders setup") { Name = nameof(cmdShareOrdersSetup) };
            cmdShareChartOrdersSetupToZendaRia = new ToolStripMenuItem("Chart to Trader's Yard") { Name = nameof(cmdShareChartOrdersSetupToZendaRia) };
            cmdShareAnalysis.DropDownItems.Add(cmdShareChartAnalysisToZendaRia);
            cmdShareOrdersSetup.DropDownItems.Add(cmdShareChartOrdersSetupToZendaRia);
            cmdDrawingProperties = new ToolStripMenuItem("Drawing properties...") { Name = nameof(cmdDrawingProperties) };
            cmdCandleProperties = new ToolStripMenuItem("Candle properties...") { Name = nameof(cmdCandleProperties) };
            // The registered trading pads are listed between these two (CtlChart.UpdateMenu); the end is only a mark.
            cmdTradingPadsStartDelimiter = new ToolStripSeparator { Name = nameof(cmdTradingPadsStartDelimiter) };
            cmdTradingPadsEndDelimiter = new ToolStripSeparator { Name = nameof(cmdTradingPadsEndDelimiter), Available = false };
            CmnChart.Items.AddRange(new ToolStripItem[] { cmdIndicators, cmdDrawings, cmdDrawingProperties, cmdCandleProperties, cmdTemplates, cmdTradeVisualization, tssAlerts, cmdAddPriceAlert, cmdOrdersTemplates, tssSocialTrading, cmdShareAnalysis, cmdShareOrdersSetup, cmdTradingPadsStartDelimiter, cmdTradingPadsEndDelimiter, tssReloadData, cmdReloadChart });
            foreach (var item in new[] { cmdDrawingProperties, cmdCandleProperties, cmdShareChartAnalysisToZendaRia, cmdShareChartOrdersSetupToZendaRia, cmdReloadChart, cmdIndicators, cmdTrendLine, cmdHorizontalLine, cmdVerticalLine, cmdFreeHand, cmdRemoveAllObjects, cmdTemplateSave, cmdTemplateSaveAs, cmdShowEntryExitMarkers, cmdShowTradeLines, cmdAddPriceAlert, cmdOrdersTemplatesCreate, cmdOrdersTemplatesDelete })
                item.Click += HandleClick;
            cmdTemplateLoad.DropDownItemClicked += HandleToolStripItemClick;
            cmdTemplateRemove.DropDownItemClicked += HandleToolStripItemClick;
            // Over the chart's quick trader the quick trader's menu opens instead.
            CmnQuickTrader = new AlroniaWinFormsContextMenu();
            cmdQuickTraderProperties = new ToolStripMenuItem("Properties...") { Name = nameof(cmdQuickTraderProperties) };
            // The chart that opened the menu is its Tag.
            cmdQuickTraderProperties.Click += (s, e) => (CmnQuickTrader.Tag as CtlChart)?.ExecuteCommand(nameof(cmdQuickTraderProperties), null);
            CmnQuickTrader.Items.Add(cmdQuickTraderProperties);
            CmnChart.Opening += (s, e) =>
            {
                var chart = FindChart(CmnChart.SourceControl);
                e.Cancel = chart != null && chart.OpenQuickTraderMenu(this);
                if (!e.Cancel)
                    chart?.UpdateMenu(this);
            };
            components.Add(CmnChart);
            components.Add(CmnQuickTrader);
        }

        /// <summary>
        /// The chart window around the control that the menu was opened on.
        /// </summary>
        private static CtlChart FindChart(Control control)
        {
            while (control != null && !(control is CtlChart))
                control = control.Parent;
            return (CtlChart)control;
        }

        private static CtlChart FindChart(ToolStripItem item)
        {
            while (item.OwnerItem != null)
                item = item.OwnerItem;
            return FindChart((item.Owner as ContextMenuStrip)?.SourceControl);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleClick(object sender, EventArgs e)
        {
            var item = (ToolStripItem)sender;
            FindChart(item)?.ExecuteCommand(item.Name, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleToolStripItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            var item = (ToolStripItem)sender;
            FindChart(item)?.ExecuteCommand(item.Name, e.ClickedItem.Text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleCommandExecute(object sender, CommandEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleCommandInvoke(object sender, CommandEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleToolStripItemPress(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IUsageStatistics GetUsageStatistics()
        {
            return null;
        }

        private System.ComponentModel.IContainer components;

        internal ToolStripMenuItem cmdBuy;

        internal ToolStripMenuItem cmdBuyMarket;

        internal ToolStripMenuItem cmdBuyLimit;

        internal ToolStripMenuItem cmdBuyStop;

        internal ToolStripMenuItem cmdBuyStopLimit;

        internal ToolStripMenuItem cmdSell;

        internal ToolStripMenuItem cmdSellMarket;

        internal ToolStripMenuItem cmdSellLimit;

        internal ToolStripMenuItem cmdSellStop;

        internal ToolStripMenuItem cmdSellStopLimit;

        internal ToolStripMenuItem cmdBuyATPlusPlus;

        internal ToolStripMenuItem cmdBuyATppMarket;

        internal ToolStripMenuItem cmdBuyATppLimit;

        internal ToolStripMenuItem cmdBuyATppStop;

        internal ToolStripMenuItem cmdBuyATppStopLimit;

        internal ToolStripMenuItem cmdSellATPlusPlus;

        internal ToolStripMenuItem cmdSellATppMarket;

        internal ToolStripMenuItem cmdSellATppLimit;

        internal ToolStripMenuItem cmdSellATppStop;

        internal ToolStripMenuItem cmdSellATppStopLimit;

        internal ToolStripMenuItem cmdBuyDynamic;

        internal ToolStripMenuItem cmdBuyDynamicMarket;

        internal ToolStripMenuItem cmdBuyDynamicLimit;

        internal ToolStripMenuItem cmdBuyDynamicStop;

        internal ToolStripMenuItem cmdBuyDynamicStopLimit;

        internal ToolStripMenuItem cmdSellDymanic;

        internal ToolStripMenuItem cmdSellDynamicMarket;

        internal ToolStripMenuItem cmdSellDynamicLimit;

        internal ToolStripMenuItem cmdSellDynamicStop;

        internal ToolStripMenuItem cmdSellDynamicStopLimit;

        internal ToolStripMenuItem cmdBuyOption;

        internal ToolStripMenuItem cmdBuyOptionMarket;

        internal ToolStripMenuItem cmdBuyOptionLimit;

        internal ToolStripMenuItem cmdBuyOptionStop;

        internal ToolStripMenuItem cmdBuyOptionStopLimit;

        internal ToolStripMenuItem cmdSellOption;

        internal ToolStripMenuItem cmdSellOptionMarket;

        internal ToolStripMenuItem cmdSellOptionLimit;

        internal ToolStripMenuItem cmdSellOptionStop;

        internal ToolStripMenuItem cmdSellOptionStopLimit;

        internal ToolStripMenuItem cmdReloadChart;

        internal ToolStripMenuItem cmdSettings;

        internal ToolStripMenuItem cmdSelectInstrument;

        internal ToolStripMenuItem cmdTimeFrame;

        internal ToolStripMenuItem cmdBarTypes;

        internal ToolStripMenuItem cmdCandleChart;

        internal ToolStripMenuItem cmdLineChart;

        internal ToolStripMenuItem cmdBarChart;

        internal ToolStripMenuItem cmdEquiVolume;

        internal ToolStripMenuItem cmdEquiVolumeShadow;

        internal ToolStripMenuItem cmdCandleVolume;

        internal ToolStripMenuItem cmdShowBarTimer;

        internal ToolStripMenuItem cmdDrawings;

        internal ToolStripMenuItem cmdTrendLine;

        internal ToolStripMenuItem cmdElliottWave;

        internal ToolStripMenuItem cmdMirrorTrendLine;

        internal ToolStripMenuItem cmdMirrorTrendLineProjection;

        internal ToolStripMenuItem cmdRuler;

        internal ToolStripMenuItem cmdSpeedLines;

        internal ToolStripMenuItem cmdGannFan;

        internal ToolStripMenuItem cmdTironeLevels;

        internal ToolStripMenuItem cmdQuadrantLines;

        internal ToolStripMenuItem cmdRaffRegression;

        internal ToolStripMenuItem cmdErrorChannel;

        internal ToolStripMenuItem cmdFreeHand;

        internal ToolStripMenuItem cmdRemoveObject;

        internal ToolStripMenuItem cmdRemoveAllObjects;

        internal ToolStripMenuItem cmdColors;

        internal ToolStripMenuItem cmdBackColor;

        internal ToolStripMenuItem cmdGradientTopColor;

        internal ToolStripMenuItem cmdGradientBottomColor;

        internal ToolStripMenuItem cmdDateFont;

        internal ToolStripMenuItem cmdPriceFont;

        internal ToolStripMenuItem cmdGridYColor;

        internal ToolStripMenuItem cmdGridXColor;

        internal ToolStripMenuItem cmdGrid;

        internal ToolStripMenuItem cmdShowYGrid;

        internal ToolStripMenuItem cmdShowXGrid;

        internal ToolStripMenuItem cmdPointers;

        internal ToolStripMenuItem cmdCursor;

        internal ToolStripMenuItem cmdCrossHair;

        internal ToolStripMenuItem cmdIndicators;

        internal ToolStripMenuItem cmdStrategies;

        internal ToolStripMenuItem cmdRemoveAPIItem;

        internal ToolStripMenuItem cmdTradeVisualization;

        internal ToolStripMenuItem cmdShowEntryExitMarkers;

        internal ToolStripMenuItem cmdShowTradeLines;

        internal ToolStripMenuItem cmdShowStopLines;

        internal ToolStripMenuItem cmdShowTraderBars;

        internal ToolStripMenuItem cmdValmeTor;

        internal ToolStripMenuItem cmdAddInstrument2List;

        internal ToolStripMenuItem cmdPrint;

        internal ToolStripMenuItem cmdSaveAsImage;

        internal ToolStripMenuItem cmdTemplates;

        internal ToolStripMenuItem cmdTemplateLoad;

        internal ToolStripMenuItem cmdTemplateSave;

        internal ToolStripMenuItem cmdTemplateSaveAs;

        internal ToolStripMenuItem cmdTemplateSaveAsDefault;

        internal ToolStripMenuItem cmdTemplateRemove;

        internal AlroniaWinFormsContextMenu CmnChart;

        internal ToolStripSeparator tssDynamicOrders;

        internal ToolStripSeparator tssReloadData;

        internal ToolStripSeparator toolStripMenuItem3;

        internal ToolStripSeparator toolStripMenuItem4;

        internal ToolStripSeparator toolStripMenuItem6;

        internal ToolStripSeparator cmdTradingPadsEndDelimiter;

        internal ToolStripSeparator toolStripMenuItem9;

        internal ToolStripSeparator toolStripMenuItem10;

        internal ToolStripSeparator toolStripMenuItem12;

        internal ToolTip SharedToolTip;

        internal ToolStripMenuItem cmdPrePostMarket;

        private ToolStripSeparator toolStripMenuItem17;

        private ToolStripSeparator toolStripMenuItem18;

        private ToolStripSeparator toolStripMenuItem19;

        private ToolStripSeparator toolStripMenuItem20;

        internal ToolStripMenuItem cmdLabel;

        internal ToolStripMenuItem cmdGeometricShapes;

        internal ToolStripMenuItem cmdChartMarkers;

        internal ToolStripMenuItem cmdFiboShapes;

        internal ToolStripMenuItem cmdArc;

        internal ToolStripMenuItem cmdArrowLine;

        internal ToolStripMenuItem cmdEllipse;

        internal ToolStripMenuItem cmdRay;

        internal ToolStripMenuItem cmdRectangle;

        internal ToolStripMenuItem cmdHorizontalLine;

        internal ToolStripMenuItem cmdVerticalLine;

        internal ToolStripMenuItem cmdTriangle;

        internal ToolStripMenuItem cmdDiamond;

        internal ToolStripMenuItem cmdDot;

        internal ToolStripMenuItem cmdArrowUp;

        internal ToolStripMenuItem cmdArrowDown;

        internal ToolStripMenuItem cmdArrowLeft;

        internal ToolStripMenuItem cmdArrowRight;

        internal ToolStripMenuItem cmdSquare;

        internal ToolStripMenuItem cmdFibonacciArcs;

        internal ToolStripMenuItem cmdFibonacciRetracements;

        internal ToolStripMenuItem cmdFibonacciFan;

        internal ToolStripMenuItem cmdFibonacciTimeZones;

        internal ToolStripMenuItem cmdAndrewsPitchfork;

        internal ToolStripMenuItem cmdDrawingProperties;

        internal ToolStripMenuItem cmdAddPriceAlert;

        internal ToolStripMenuItem cmdExport2Excel;

        internal ToolStripSeparator cmdTradingPadsStartDelimiter;

        internal ToolStripMenuItem cmdChartFont;

        internal ToolStripMenuItem cmdShowDayBreak;

        internal ToolStripMenuItem cmdDayBreakColor;

        internal ToolStripMenuItem cmdTrendChannel;

        internal ToolStripMenuItem cmdFibonacciProjections;

        private NCommandBarsManager commandBarsManager;

        internal ToolbarCommand cmdToolSelectInstrument;

        internal ToolbarCommand cmdToolTimeFrame;

        internal ToolbarCommand cmdToolBarTypes;

        internal ToolbarCommand cmdToolCandleChart;

        internal ToolbarCommand cmdToolLineChart;

        internal ToolbarCommand cmdToolBarChart;

        internal ToolbarCommand cmdToolEquiVolume;

        internal ToolbarCommand cmdToolEquiVolumeShadow;

        internal ToolbarCommand cmdToolCandleVolume;

        internal ToolbarCommand cmdToolGeometricShapes;

        internal ToolbarCommand cmdToolChartMarkers;

        internal ToolbarCommand cmdToolFiboShapes;

        internal ToolbarCommand cmdToolLabel;

        internal ToolbarCommand cmdToolTrendLine;

        internal ToolbarCommand cmdToolElliottWave;

        internal ToolbarCommand cmdToolMirrorTrendLine;

        internal ToolbarCommand cmdToolMirrorTrendLineProjection;

        internal ToolbarCommand cmdToolRuler;

        internal ToolbarCommand cmdToolArc;

        internal ToolbarCommand cmdToolArrowLine;

        internal ToolbarCommand cmdToolEllipse;

        internal ToolbarCommand cmdToolHorizontalLine;

        internal ToolbarCommand cmdToolRay;

        internal ToolbarCommand cmdToolRectangle;

        internal ToolbarCommand cmdToolTriangle;

        internal ToolbarCommand cmdToolVerticalLine;

        internal ToolbarCommand cmdToolDiamond;

        internal ToolbarCommand cmdToolDot;

        internal ToolbarCommand cmdToolArrowUp;

        internal ToolbarCommand cmdToolArrowDown;

        internal ToolbarCommand cmdToolArrowLeft;

        internal ToolbarCommand cmdToolArrowRight;

        internal ToolbarCommand cmdToolSquare;

        internal ToolbarCommand cmdToolFibonacciArcs;

        internal ToolbarCommand cmdToolFibonacciFan;

        internal ToolbarCommand cmdToolFibonacciRetracements;

        internal ToolbarCommand cmdToolFibonacciTimeZones;

        internal ToolbarCommand cmdToolFibonacciProjections;

        internal ToolbarCommand cmdToolSpeedLines;

        internal ToolbarCommand cmdToolGannFan;

        internal ToolbarCommand cmdToolAndrewsPitchfork;

        internal ToolbarCommand cmdToolTironeLevels;

        internal ToolbarCommand cmdToolQuadrantLines;

        internal ToolbarCommand cmdToolRaffRegression;

        internal ToolbarCommand cmdToolErrorChannel;

        internal ToolbarCommand cmdToolTrendChannel;

        internal ToolbarCommand cmdToolFreeHand;

        internal ToolbarCommand cmdToolRemoveObject;

        internal ToolbarCommand cmdToolRemoveAllObjects;

        internal ToolbarCommand cmdToolDrawings;

        internal ToolbarCommand cmdToolIndicators;

        internal ToolbarCommand cmdToolStrategies;

        internal ToolbarCommand cmdToolValmeTor;

        internal ToolbarCommand cmdToolZoomIn;

        internal ToolbarCommand cmdToolZoomOut;

        internal ToolbarCommand cmdToolCursor;

        internal ToolbarCommand cmdToolCrossHair;

        internal ToolbarCommand cmdToolPointers;

        internal ToolbarCommand cmdToolPrePostMarket;

        internal ToolbarCommand cmdToolAddInstrument2List;

        internal ToolbarCommand cmdToolSaveAsImage;

        internal ToolbarCommand cmdToolPrint;

        internal ToolbarCommand cmdToolColors;

        internal ToolbarCommand cmdToolBackColor;

        internal ToolbarCommand cmdToolGradientTopColor;

        internal ToolbarCommand cmdToolGradientBottomColor;

        internal ToolbarCommand cmdToolDateFont;

        internal ToolbarCommand cmdToolPriceFont;

        internal ToolbarCommand cmdToolChartFont;

        internal ToolbarCommand cmdToolGridYColor;

        internal ToolbarCommand cmdToolGridXColor;

        internal ToolbarCommand cmdToolShowBarTimer;

        internal ToolStripMenuItem cmdQuotes;

        internal ToolStripMenuItem cmdShowSpreadMarkers;

        internal ToolStripMenuItem cmdShowSpreadLines;

        internal ToolStripMenuItem cmdReloadScripts;

        private ToolStripSeparator tssAlerts;

        internal ToolbarCommand cmdToolGlobalCrossHair;

        internal ToolStripMenuItem cmdGlobalCrossHair;

        internal ToolbarCommand cmdToolGlobalDrawings;

        private ToolStripSeparator toolStripSeparator2;

        internal ToolStripMenuItem cmdGlobalDrawings;

        internal ToolbarCommand cmdToolCandleProperties;

        internal ToolStripMenuItem cmdCandleProperties;

        internal ToolStripMenuItem cmdCandlesOnTop;

        internal ToolbarCommand cmdToolCandlesOnTop;

        internal ToolStripMenuItem cmdShowPriceMarker;

        internal ToolbarCommand cmdToolLineShapes;

        internal ToolStripMenuItem cmdLineShapes;

        internal ToolStripMenuItem cmdCursorWithMarkers;

        internal ToolStripMenuItem cmdGlobalCrossHairWithScrolling;

        internal ToolbarCommand cmdToolGlobalCrossHairWithScrolling;

        internal ToolbarCommand cmdToolCursorWithMarkers;

        internal ToolStripMenuItem cmdShowPriceLine;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripMenuItem cmdPriceLinesColor;

        internal ToolStripMenuItem cmdPriceLineColor;

        internal ToolStripMenuItem cmdAskPriceLineColor;

        internal ToolStripMenuItem cmdBidPriceLineColor;

        private ToolbarCommand cmdToolPriceLinesColor;

        internal ToolbarCommand cmdToolPriceLineColor;

        internal ToolbarCommand cmdToolAskPriceLineColor;

        internal ToolbarCommand cmdToolBidPriceLineColor;

        internal ToolStripMenuItem cmdEditAPIItem;

        internal ToolStripMenuItem cmdEditAPIItemParameters;

        internal ToolbarCommand cmdToolTemplates;

        internal ToolbarCommand cmdToolOrdersTemplates;

        internal ToolStripMenuItem cmdAddIndicatorAlert;

        private ToolStripSeparator tssSettings;

        internal ToolbarCommand cmdToolGrid;

        internal ToolbarCommand cmdToolShowYGrid;

        internal ToolbarCommand cmdToolShowXGrid;

        internal ToolbarCommand cmdToolShowDayBreak;

        internal ToolbarCommand cmdToolShowPriceMarker;

        internal ToolbarCommand cmdToolShowPriceLine;

        internal ToolbarCommand cmdToolShowSpreadMarkers;

        internal ToolbarCommand cmdToolShowSpreadLines;

        internal ToolbarCommand cmdToolTradeVisualization;

        internal ToolbarCommand cmdToolShowTraderBars;

        internal ToolbarCommand cmdToolShowEntryExitMarkers;

        internal ToolbarCommand cmdToolShowTradeLines;

        internal ToolbarCommand cmdToolShowStopLines;

        internal ToolbarCommand cmdToolExport2Excel;

        internal ToolbarCommand cmdToolDayBreakColor;

        internal ToolStripMenuItem cmdSocialTrading;

        internal ToolStripSeparator tssSocialTrading;

        internal ToolStripMenuItem cmdShareOrdersSetup;

        internal ToolStripMenuItem cmdShareChartOrdersSetupToZendaRia;

        internal ToolStripMenuItem cmdShareChartGroupOrdersSetupToZendaRia;

        internal ToolStripMenuItem cmdShareChartOrdersSetupToTwitter;

        internal ToolStripMenuItem cmdShareChartGroupOrdersSetupToTwitter;

        internal ToolStripMenuItem cmdShareAnalysis;

        internal ToolStripMenuItem cmdShareChartAnalysisToZendaRia;

        internal ToolStripMenuItem cmdShareChartGroupAnalysisToZendaRia;

        internal ToolStripMenuItem cmdShareChartAnalysisToTwitter;

        internal ToolStripMenuItem cmdShareChartGroupAnalysisToTwitter;

        internal NContextMenu ctxShareOrdersSetup;

        internal ToolbarCommand cmdToolShareChartOrdersSetupToZendaRia;

        internal ToolbarCommand cmdToolShareChartGroupOrdersSetupToZendaRia;

        internal ToolbarCommand cmdToolShareChartOrdersSetupToTwitter;

        internal ToolbarCommand cmdToolShareChartGroupOrdersSetupToTwitter;

        internal NContextMenu ctxShareAnalysis;

        internal ToolbarCommand cmdToolShareChartAnalysisToZendaRia;

        internal ToolbarCommand cmdToolShareChartGroupAnalysisToZendaRia;

        internal ToolbarCommand cmdToolShareChartAnalysisToTwitter;

        internal ToolbarCommand cmdToolShareChartGroupAnalysisToTwitter;

        private ToolStripSeparator toolStripSeparator5;

        internal ToolStripMenuItem cmdOrdersTemplates;

        internal ToolStripMenuItem cmdOrdersTemplatesCreate;

        internal ToolStripMenuItem cmdOrdersTemplatesDelete;

        internal ToolStripSeparator cmdOrdersTemplatesSeparator;

        internal ToolStripMenuItem cmdMountainChart;

        internal ToolbarCommand cmdToolMountainChart;

        internal ToolStripMenuItem cmdShowPriceAlertLines;

        internal ToolbarCommand cmdToolShowPriceAlertLines;

        internal ToolbarCommand cmdToolQuotes;

        internal ToolbarCommand cmdToolChartPublicMode;

        internal ToolStripMenuItem cmdChartPublicMode;

        private ToolStripSeparator toolStripSeparator6;

        internal ToolbarCommand cmdToolShowDrawings;

        internal ToolStripMenuItem cmdShowDrawings;

        internal ToolStripMenuItem cmdBarTimer;

        private ToolStripMenuItem cmdBarTimerPosition;

        private ToolStripMenuItem cmdBarTimerStyle;

        internal ToolStripMenuItem cmdBarTimerPositionTopLeft;

        internal ToolStripMenuItem cmdBarTimerPositionTopRight;

        internal ToolStripMenuItem cmdBarTimerPositionBottomLeft;

        internal ToolStripMenuItem cmdBarTimerPositionBottomRight;

        internal ToolbarCommand cmdToolBarTimer;

        private ToolbarCommand cmdToolBarTimerPosition;

        private ToolbarCommand cmdToolBarTimerStyle;

        internal ToolbarCommand cmdToolBarTimerPositionTopLeft;

        internal ToolbarCommand cmdToolBarTimerPositionTopRight;

        internal ToolbarCommand cmdToolBarTimerPositionBottomLeft;

        internal ToolbarCommand cmdToolBarTimerPositionBottomRight;

        internal ToolStripMenuItem cmdBartimerStyleText;

        internal ToolStripMenuItem cmdBartimerStyleTimeBar;

        internal ToolbarCommand cmdToolBartimerStyleText;

        internal ToolbarCommand cmdToolBartimerStyleTimeBar;

        internal ToolStripMenuItem cmdEditData;

        internal ToolStripMenuItem cmdViewEdittedData;

        internal ToolbarCommand cmdToolChartPublicModeAtCurrent;

        internal ToolbarCommand cmdToolChartPublicModeAtAll;

        internal ToolStripMenuItem cmdChartPublicModeAtCurrent;

        internal ToolStripMenuItem cmdChartPublicModeAtAll;

        private ToolStripSeparator toolStripSeparator7;

        internal ToolStripMenuItem cmdQuickTraderSettings;

        internal ToolbarCommand cmdToolQuickTraderSettings;

        internal ToolStripMenuItem cmdShowAllHistory;

        internal ToolbarCommand cmdToolShowAllHistory;

        internal ToolStripMenuItem cmdPriceScaleLinear;

        internal ToolStripMenuItem cmdPriceScaleLogarithmic;

        internal ToolbarCommand cmdToolPriceScaleLinear;

        internal ToolbarCommand cmdToolPriceScaleLogarithmic;

        private ToolStripSeparator toolStripSeparator8;

        internal ToolStripMenuItem cmdShowExecutions;

        private ToolStripSeparator toolStripSeparator9;

        internal ToolbarCommand cmdToolShowExecutions;

        internal ToolbarCommand cmdToolAddSerie;

        internal ToolbarCommand cmdToolHeikinAshi;

        internal ToolStripMenuItem cmdHeikinAshi;

        internal ToolStripMenuItem cmdOrderStream;

        internal ToolbarCommand cmdToolEducationMode;

        internal ToolbarCommand cmdToolTemplateLoad;

        internal ToolbarCommand cmdToolTemplateSave;

        internal ToolbarCommand cmdToolTemplateSaveAs;

        internal ToolbarCommand cmdToolTemplateSaveAsDefault;

        internal ToolbarCommand cmdToolTemplateRemove;

        internal ToolStripMenuItem cmdAddSerie;

        private ToolStripSeparator toolStripSeparator10;

        internal ToolStripMenuItem cmdExecutionFont;

        internal ToolbarCommand cmdToolExecutionFont;

        internal ToolbarCommand cmdToolOrderStream;

        internal AlroniaWinFormsContextMenu CmnQuickTrader;

        internal ToolStripMenuItem cmdQuickTraderProperties;

        internal ToolbarCommand cmdToolMagnifierGlass;

        internal ToolStripMenuItem cmdMagnifierGlass;

        internal ToolbarCommand cmdToolOrdersTemplatesCreate;

        internal ToolbarCommand cmdToolOrdersTemplatesDelete;

        internal ToolbarCommand cmdToolShowOptionChain;

        internal ToolStripMenuItem cmdShowOptionChain;

        private ToolStripSeparator tssOptionOrders;

        internal ToolbarCommand cmdToolOptionChainSettings;

        internal ToolStripMenuItem cmdOptionChainSettings;

        internal ToolbarCommand cmdToolPriceAxisBackColor;

        internal ToolbarCommand cmdToolPriceAxisFontColor;

        internal ToolbarCommand cmdToolTimeAxisBackColor;

        internal ToolbarCommand cmdToolTimeAxisFontColor;

        internal AlroniaDockingToolbar ToolbarChart;

        internal ToolStripMenuItem cmdPriceAxisBackColor;

        internal ToolStripMenuItem cmdPriceAxisFontColor;

        internal ToolStripMenuItem cmdTimeAxisBackColor;

        internal ToolStripMenuItem cmdTimeAxisFontColor;

        private ToolStripSeparator toolStripSeparator1;

        internal ToolbarCommand cmdToolShowTraderBarsTypes;

        internal ToolbarCommand cmdToolShowLongTraderBars;

        internal ToolbarCommand cmdToolShowShortTraderBars;

        internal ToolbarCommand cmdToolShowPutTraderBars;

        internal ToolbarCommand cmdToolShowCallTraderBars;

        internal ToolStripMenuItem cmdShowTraderBarsTypes;

        internal ToolStripMenuItem cmdShowLongTraderBars;

        internal ToolStripMenuItem cmdShowShortTraderBars;

        internal ToolStripMenuItem cmdShowPutTraderBars;

        internal ToolStripMenuItem cmdShowCallTraderBars;

        internal ToolbarCommand cmdToolTraderBarSettings;

        internal ToolStripMenuItem cmdTraderBarSettings;

        internal ToolbarCommand cmdToolShowOptiofenneTia;

        internal ToolStripMenuItem cmdShowOptiofenneTia;
    }
}
