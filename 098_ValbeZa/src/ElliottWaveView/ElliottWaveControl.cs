using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.DrawingTemplate;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ChartIndicatorHosts;
using DataSeries;
using DRASALIA;
using static DRASALIA.ChartElliottWave;
using DRASALIA.Tags;
using Nevron.UI.WinForm.Controls;

namespace ElliottWaveView
{
    internal partial class ElliottWaveControl : AlroniaBaseUserControl
    {
        /// <summary>
        /// Read by callers outside the control; the matching setter is private, so only this
        /// control changes the style.
        /// </summary>
        public DisplayStyle GetDisplayStyle() { return displayStyle; }

        private void SetDisplayStyle(DisplayStyle value) { }

        public int GetWaveLevel() { return 0; }

        private void SetWaveLevel(int value) { }

        public ElliottWaveControl() { InitializeComponent(); }

        private void FillGrid(NDataGridView grid, IEnumerable<DisplayStyle> styles) { }

        private void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e) { }

        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e) { }

        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e) { }

        private void OnApplyClick(object sender, EventArgs e) { }

        private void OnCloseClick(object sender, EventArgs e) { }

        protected override void Dispose(bool disposing) { }

        private void InitializeComponent() {}

        /// <summary>
        /// Holds the level as an int; the level setter is private, so only this control changes it.
        /// </summary>
        private int currentLevel;

        /// <summary>The style GetDisplayStyle hands out.</summary>
        private DisplayStyle displayStyle;

        private System.ComponentModel.IContainer components;

        private NDataGridView mainGrid;

        private Panel headerPanel;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private NDataGridView grid1;

        private NDataGridView grid2;

        private NDataGridView grid3;

        private NDataGridView grid4;
    }
}
namespace ValbeZa.ChartManager
{
    /// <summary>
    /// Saved drawing properties of one drawing type in a workspace. Each public property below is
    /// part of the XML form, so renaming one changes what older saved workspaces load into.
    /// </summary>
    [Serializable]
    public class DrawingPropertiesWorkspaceItem
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this item when a
        /// workspace is loaded, so keep it even when other constructors exist.
        /// </summary>
        public DrawingPropertiesWorkspaceItem() { }

        public DrawingPropertiesWorkspaceItem(Type type, DrawingPropTag tag, FiboTag fiboTag, TextTag textTag) { }


        /// <summary>
        /// Written as an attribute, so it must stay a simple string. The other members are written
        /// as child elements.
        /// </summary>
        [XmlAttribute]
        public string TypeAssembly { get { return typeAssembly; } set { typeAssembly = value; } }


        [XmlElement]
        public DrawingPropTag DpTag { get { return dpTag; } set { dpTag = value; } }


        [XmlElement]
        public FiboTag FiboTag { get { return fiboTag; } set { fiboTag = value; } }


        [XmlElement]
        public TextTag TextTag { get { return textTag; } set { textTag = value; } }


        /// <summary>
        /// XmlSerializer writes an object-typed element with an xsi:type, and it can only read or
        /// write that value if its runtime type is known to the serializer.
        /// </summary>
        [XmlElement]
        public object Extension { get { return extension; } set { extension = value; } }

        public static DrawingPropertiesWorkspaceItem FromTag(Tag tag)
        {
            return null;
        }

        private string typeAssembly;

        private DrawingPropTag dpTag;

        private FiboTag fiboTag;

        private TextTag textTag;

        private object extension;
    }
}
#if UNRESOLVED_API // repeats DrawingItemConverters/DrawingConverter.cs, which builds
namespace DrawingItemConverters
{
    /// <summary>
    /// Maps chart drawings, their object types and type names to the workspace and template items
    /// used to save them.
    /// </summary>
    internal static class DrawingConverter
    {
        public static BaseDrawingWorkspaceItem CreateWorkspaceItem(IChartDrawing cd, PanelDescriptor panel) { return null; }

        public static BaseDrawingTemplateItem CreateTemplateItem(IChartDrawing cd) { return null; }

        public static BaseDrawingTemplateItem CreateTemplateItemFromType(Type type) { return null; }

        public static Type GetItemType(BaseDrawingTemplateItem td) { return null; }

        public static string GetPanelObjectName(IChartPanelObject cd) { return null; }

        public static string GetDrawingObjectName(ChartDrawingObjectType type) { return null; }

        public static Type GetTypeByName(string s) { return null; }

        public static Type GetDrawingType(ChartDrawingObjectType cdot) { return null; }
    }
}
#endif
namespace ValbeZa.ChartManager
{
    /// <summary>
    /// Saved state of the alerts window inside a workspace.
    /// </summary>
    public class AlertsWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Every saved alerts window state reports the same plugin id, whatever window it came
        /// from, so all of them are restored through the default trading pad.
        /// </summary>
        public override Guid PluginId
        {
            get
            {
                return TradingPadIdentifiers.TradingPadIdentifiers2.DefaultTradingPadId;
            }
        }


        /// <summary>
        /// Column and layout state of the alerts grid, written as a child element of the saved
        /// state.
        /// </summary>
        [XmlElement]
        public DGVState DGV { get { return dgvState; } set { dgvState = value; } }


        [XmlAttribute]
        public bool IsDefaultCaption { get { return isDefaultCaption; } set { isDefaultCaption = value; } }

        private ValbeZa.Helper.DGVState dgvState;

        /// <summary>
        /// Starts as true, so a saved state whose XML has no IsDefaultCaption attribute loads as
        /// using the default caption.
        /// </summary>
        private bool isDefaultCaption = true;
    }
}
namespace IndicatorAlertUI
{
    /// <summary>
    /// Editor for one indicator alert: the indicator and plot it watches, the threshold, the sound
    /// file, the message, the e-mail address and whether the alert is active.
    /// </summary>
    internal class IndicatorAlertControl : AlroniaBaseUserControl
    {
        private ChartIndicatorHost GetSelectedIndicator() { return null; }

        public string GetAlertName() { return null; }

        public int GetAlertCount() { return 0; }

        public double GetThresholdValue() { return 0; }

        public string GetSoundFile() { return null; }

        private void SetSoundFile(string value) { }

        public bool GetOptionEnabled() { return true; }

        private void SetOptionEnabled(bool value) { }

        public bool GetSoundEnabled() { return true; }

        private void SetSoundEnabled(bool value) { }

        public string GetMessage() { return null; }

        private void SetMessage(string value) { }

        public bool GetEmailEnabled() { return true; }

        private void SetEmailEnabled(bool value) { }

        public string GetEmailAddress() { return null; }

        private void SetEmailAddress(string value) { }

        public bool GetAlertActive() { return true; }

        private void SetAlertActive(bool value) { }

        public IndicatorAlertControl(IndicatorAlert ia, ChartIndicatorManager callerGui, ICore core) { }

        private void OnIndicatorSelectionChanged(object sender, EventArgs e) { }

        private void OnPlotSelectionChanged(object sender, EventArgs e) { }

        private void OnBrowseSoundClick(object sender, EventArgs e) { }

        private void OnPlaySoundClick(object sender, EventArgs e) { }

        private void OnSoundCheckedChanged(object sender, EventArgs e) { }

        private void OnEmailCheckedChanged(object sender, EventArgs e) { }

        private void OnActiveCheckedChanged(object sender, EventArgs e) { }

        private void UpdateControls() { }

        private void OnValueChanged(object sender, EventArgs e) { }

        protected override void Dispose(bool disposing) { }

        private void InitializeComponent() {}

        /// <summary>
        /// Readonly, so this list object is set once for the life of the control. The plots field
        /// is not readonly and can be replaced.
        /// </summary>
        private readonly List<ChartIndicatorHost> indicators;

        private PlotCollection plots;

        private readonly ICore core;

        private System.ComponentModel.IContainer components;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private Label label6;

        private Label label7;

        private AlroniaComboBox indicatorComboBox;

        private AlroniaComboBox plotComboBox;

        private NNumericUpDown thresholdUpDown;

        private NButton button1;

        private NTextBox textBox1;

        private NTextBox textBox2;

        private NCheckBox checkBox1;

        private NCheckBox checkBox2;

        private NTextBox textBox3;

        private NButton button2;

        private NButton button3;

        private NButton button4;

        private NButton button5;

        private NCheckBox checkBox3;

        private NCheckBox checkBox4;

        private Label label8;
    }
}
