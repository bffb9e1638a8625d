/*
 * Provides the connection settings panel for a Rithmic R|API+ datafeed plugin, the plugin manager
 * that creates it, and a generated accessor for localized strings. The manager returns a new
 * settings control and a new datafeed on each call. The control builds all of its widgets in its
 * constructor. It then converts between those widgets and a DatafeedConnectParameters bag through
 * the ConnectParameters property: reading the property captures the current widget state as
 * strings, and assigning it writes stored values back into the widgets. The Resources class looks
 * up strings by key through one ResourceManager, which it creates on first use and then caches.
 */
using ValbeZa.Rithmic.RAPIPlus;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Rithmic;
using Nevron.UI.WinForm.Controls;
namespace RithmicConnectUi
{
    /// <summary>
    /// Settings panel with three groups (login, server, optional market data login) and four option
    /// check boxes, read and written as a whole through ConnectParameters.
    /// </summary>
    internal class RithmicConnectParamsControl : DatafeedConnectParamsControlBase
    {
        /// <summary>
        /// Disposed in Dispose; the child controls themselves are disposed by the base class
        /// through the Controls collection.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label passwordLabel;
        /// <summary>
        /// Read-only banner, added last to the main panel so that it docks above every group.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NTextBox headerTextBox;
        private System.Windows.Forms.Label userLabel;
        private Nevron.UI.WinForm.Controls.NTextBox userTextBox;
        private System.Windows.Forms.Panel mainPanel;
        private ValbeZa.Controls.AlroniaComboBox serverTypeComboBox;
        private System.Windows.Forms.Label systemLabel;
        /// <summary>
        /// Masked with the system password character, as is the market data password field.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NTextBox passwordTextBox;
        private System.Windows.Forms.Label accountLabel;
        private Nevron.UI.WinForm.Controls.NCheckBox optionCheckBox4;
        /// <summary>
        /// Check boxes 1 to 4 map in order to trading log, market data log, simple API mode and
        /// closing the trader app after disconnect, both in their captions and in
        /// ConnectParameters.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NCheckBox optionCheckBox1;
        private ValbeZa.Controls.AlroniaButton actionButton;
        private Nevron.UI.WinForm.Controls.NCheckBox optionCheckBox2;
        private Nevron.UI.WinForm.Controls.NTextBox accountTextBox;
        private System.Windows.Forms.Label gatewayLabel;
        /// <summary>
        /// Editable list of market data system names, filled from ListOfSystems(null); its selected
        /// item is read and written as a string.
        /// </summary>
        private ValbeZa.Controls.AlroniaComboBox gatewayComboBox;
        /// <summary>
        /// Holds RithmicApiParams objects shown by DisplayName but stored in parameters by Name, so
        /// a saved value survives a change to the display text.
        /// </summary>
        private ValbeZa.Controls.AlroniaComboBox systemComboBox;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.Label hintLabel;
        private Nevron.UI.WinForm.Controls.NCheckBox optionCheckBox3;
        private ValbeZa.Controls.AlroniaGroupBox loginGroupBox;
        private System.Windows.Forms.TableLayoutPanel loginTableLayoutPanel;
        private ValbeZa.Controls.AlroniaGroupBox serverGroupBox;
        private System.Windows.Forms.TableLayoutPanel serverTableLayoutPanel;
        private ValbeZa.Controls.AlroniaGroupBox extraGroupBox;
        private System.Windows.Forms.TableLayoutPanel extraTableLayoutPanel;
        private System.Windows.Forms.Label extraLabel1;
        /// <summary>
        /// Optional separate market data login; empty values are left out of the parameters.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NTextBox extraTextBox1;
        private System.Windows.Forms.Label extraLabel2;
        private Nevron.UI.WinForm.Controls.NTextBox extraTextBox2;
        private System.Windows.Forms.TableLayoutPanel optionsTableLayoutPanel;

        /// <summary>
        /// Every field is non-null once this returns, because InitializeComponent creates all of
        /// them before laying them out.
        /// </summary>
        public RithmicConnectParamsControl(ValbeZa.Rithmic.DatafeedManager manager)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Creates every field, then lays the login, server and extra groups and the option check boxes out in
        /// the main panel. A control added later must also be created in this method, or its first use will find
        /// a null field.
        /// </summary>
        private void InitializeComponent()
        {
            this.Size = new System.Drawing.Size(400, 378);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.components = new System.ComponentModel.Container();
            this.headerTextBox = new Nevron.UI.WinForm.Controls.NTextBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.serverLabel = new System.Windows.Forms.Label();
            this.serverGroupBox = new ValbeZa.Controls.AlroniaGroupBox();
            this.serverTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.serverTypeComboBox = new ValbeZa.Controls.AlroniaComboBox();
            this.systemComboBox = new ValbeZa.Controls.AlroniaComboBox();
            this.systemLabel = new System.Windows.Forms.Label();
            this.loginGroupBox = new ValbeZa.Controls.AlroniaGroupBox();
            this.loginTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.userLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userTextBox = new Nevron.UI.WinForm.Controls.NTextBox();
            this.passwordTextBox = new Nevron.UI.WinForm.Controls.NTextBox();
            this.accountLabel = new System.Windows.Forms.Label();
            this.gatewayLabel = new System.Windows.Forms.Label();
            this.accountTextBox = new Nevron.UI.WinForm.Controls.NTextBox();
            this.gatewayComboBox = new ValbeZa.Controls.AlroniaComboBox();
            this.hintLabel = new System.Windows.Forms.Label();
            this.extraGroupBox = new ValbeZa.Controls.AlroniaGroupBox();
            this.extraTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.extraLabel1 = new System.Windows.Forms.Label();
            this.extraTextBox1 = new Nevron.UI.WinForm.Controls.NTextBox();
            this.extraLabel2 = new System.Windows.Forms.Label();
            this.extraTextBox2 = new Nevron.UI.WinForm.Controls.NTextBox();
            this.optionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.optionCheckBox1 = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.optionCheckBox2 = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.optionCheckBox3 = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.optionCheckBox4 = new Nevron.UI.WinForm.Controls.NCheckBox();
            this.actionButton = new ValbeZa.Controls.AlroniaButton();

            this.headerTextBox.ReadOnly = true;
            this.headerTextBox.Dock = DockStyle.Top;
            this.headerTextBox.Text = "Rithmic R|API+";
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.extraTextBox2.UseSystemPasswordChar = true;
            this.systemComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.systemComboBox.DisplayMember = nameof(RithmicApiParams.DisplayName);
            this.systemComboBox.Items.AddRange(RithmicApiParams.All().ToArray<object>());
            this.gatewayComboBox.Items.AddRange(RithmicTraderConsts.ListOfSystems(null).ToArray<object>());
            Layout(this.loginGroupBox, this.loginTableLayoutPanel, "Login",
                this.userLabel, "User", this.userTextBox,
                this.passwordLabel, "Password", this.passwordTextBox,
                this.accountLabel, "Account", this.accountTextBox);
            Layout(this.serverGroupBox, this.serverTableLayoutPanel, "Server",
                this.systemLabel, "System", this.systemComboBox,
                this.gatewayLabel, "Market data system", this.gatewayComboBox);
            Layout(this.extraGroupBox, this.extraTableLayoutPanel, "Market data login (if another)",
                this.extraLabel1, "User", this.extraTextBox1,
                this.extraLabel2, "Password", this.extraTextBox2);
            this.optionCheckBox1.Text = "Log trading";
            this.optionCheckBox2.Text = "Log market data";
            this.optionCheckBox3.Text = "Simple R|API";
            this.optionCheckBox4.Text = "Close R|Trader after disconnect";
            this.optionsTableLayoutPanel.ColumnCount = 2;
            this.optionsTableLayoutPanel.Dock = DockStyle.Top;
            this.optionsTableLayoutPanel.AutoSize = true;
            foreach (var box in new[] { this.optionCheckBox1, this.optionCheckBox2, this.optionCheckBox3, this.optionCheckBox4 })
            {
                box.AutoSize = true;
                this.optionsTableLayoutPanel.Controls.Add(box);
            }
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Controls.Add(this.optionsTableLayoutPanel);
            this.mainPanel.Controls.Add(this.extraGroupBox);
            this.mainPanel.Controls.Add(this.serverGroupBox);
            this.mainPanel.Controls.Add(this.loginGroupBox);
            this.mainPanel.Controls.Add(this.headerTextBox);
            this.Controls.Add(this.mainPanel);
        }

        /// <summary>Puts label/field pairs in rows of a group's table and the group at the top of its parent.</summary>
        private static void Layout(GroupBox group, TableLayoutPanel table, string title, params object[] rows)
        {
            group.Text = title;
            group.Dock = DockStyle.Top;
            group.AutoSize = true;
            group.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 2;
            table.Dock = DockStyle.Top;
            table.AutoSize = true;
            // Labels get a fixed 130-pixel column and fields take the rest of the width, so the
            // fields stretch when the control is resized.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Arguments come in triples of label, caption and field, so the login group's nine
            // arguments give three rows; a count that is not a multiple of three makes the loop
            // read past the array end.
            table.RowCount = rows.Length / 3;
            for (int i = 0; i < rows.Length; i += 3)
            {
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                // Casts fail with InvalidCastException if a triple is out of order, for example if
                // a caption string sits where a Label is expected.
                var label = (Label)rows[i];
                label.Text = (string)rows[i + 1];
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                var field = (Control)rows[i + 2];
                // Anchoring both sides makes the field fill its cell across the percent column.
                field.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                // With two columns, the table fills cells left to right and row by row, so adding
                // the label before the field puts the label in column 0 and the field in column 1.
                table.Controls.Add(label);
                table.Controls.Add(field);
            }
            group.Controls.Add(table);
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            get
            {
                // A new bag is built on every read, so a caller that edits it does not change the
                // control.
                var parameters = new DatafeedConnectParameters();
                StoreText(this.userTextBox, parameters, RithmicConsts.ParamUserName);
                StoreText(this.passwordTextBox, parameters, RithmicConsts.ParamPassword);
                StoreText(this.accountTextBox, parameters, RithmicConsts.ParamAccount);
                // The extra login is stored only when it is non-empty, so an unused market data
                // login leaves its keys absent rather than set to empty strings.
                if (HasText(this.extraTextBox1))
                    StoreText(this.extraTextBox1, parameters, RithmicConsts.ParamMarketDataUserName);
                if (HasText(this.extraTextBox2))
                    StoreText(this.extraTextBox2, parameters, RithmicConsts.ParamMarketDataPassword);
                // If no system is selected, this stores null instead of throwing.
                parameters[RithmicConsts.ParamApiSystemType] = (this.systemComboBox.SelectedItem as RithmicApiParams)?.Name;
                // Yields null when nothing is selected or when the selected item is not a string.
                parameters[RithmicConsts.ParamMarketDataSystemType] = this.gatewayComboBox.SelectedItem as string;
                // bool.ToString stores "True" or "False"; the setter reads these back with
                // GetAsBool.
                parameters[RithmicConsts.ParamTradingLog] = this.optionCheckBox1.Checked.ToString();
                parameters[RithmicConsts.ParamMarketDataLog] = this.optionCheckBox2.Checked.ToString();
                parameters[RithmicConsts.ParamIsSimpleRapi] = this.optionCheckBox3.Checked.ToString();
                parameters[RithmicConsts.ParamCloseRTraderAfterDisconnect] = this.optionCheckBox4.Checked.ToString();
                return parameters;
            }

            set
            {
                // A null bag leaves every widget as it was.
                if (value == null)
                    return;
                LoadText(this.userTextBox, value, RithmicConsts.ParamUserName);
                LoadText(this.passwordTextBox, value, RithmicConsts.ParamPassword);
                LoadText(this.accountTextBox, value, RithmicConsts.ParamAccount);
                LoadText(this.extraTextBox1, value, RithmicConsts.ParamMarketDataUserName);
                LoadText(this.extraTextBox2, value, RithmicConsts.ParamMarketDataPassword);
                var system = value.GetAsString(RithmicConsts.ParamApiSystemType);
                // Matches by Name, the same value the getter stores. If no item matches, for
                // example a system that is no longer listed, the current selection stays.
                var item = this.systemComboBox.Items.OfType<RithmicApiParams>().FirstOrDefault(p => p.Name == system);
                if (item != null)
                    this.systemComboBox.SelectedItem = item;
                this.gatewayComboBox.SelectedItem = value.GetAsString(RithmicConsts.ParamMarketDataSystemType);
                // The first three options are passed false as their default and the close option
                // is passed true, so an old bag without that key leaves the trader app closing
                // after disconnect.
                this.optionCheckBox1.Checked = value.GetAsBool(RithmicConsts.ParamTradingLog, false);
                this.optionCheckBox2.Checked = value.GetAsBool(RithmicConsts.ParamMarketDataLog, false);
                this.optionCheckBox3.Checked = value.GetAsBool(RithmicConsts.ParamIsSimpleRapi, false);
                this.optionCheckBox4.Checked = value.GetAsBool(RithmicConsts.ParamCloseRTraderAfterDisconnect, true);
            }
        }

        /// <summary>A connection needs a user, a password and a system.</summary>
        public override bool CheckIsValid()
        {
            // Text made only of spaces counts as present, and account and market data fields are
            // not required.
            return HasText(this.userTextBox) && HasText(this.passwordTextBox) && this.systemComboBox.SelectedItem != null;
        }

        public override void SetUpDefaults(AccountConnection accountConnection)
        {
            // The base setup runs first, so the system selection below is applied after it.
            base.SetUpDefaults(accountConnection);
            try
            {
                // First throws InvalidOperationException when no systems exist; the catch logs
                // this and leaves the selection empty, so CheckIsValid stays false until the user
                // picks one.
                this.systemComboBox.SelectedItem = RithmicApiParams.All().First<RithmicApiParams>();
            }
            catch (Exception ex)
            {
                Log.Error("Could not set up Datafeed control defaults", (object) ex);
            }
        }

        /// <summary>
        /// Returns a new filter on every call; the manager's DefaultInstrumentFilter goes through
        /// here, so each read of that property gets its own instance.
        /// </summary>
        public static IInstrumentsFilter CreateInstrumentFilter()
        {
            return new RithmicInstrumentFilter();
        }

        private static bool HasText(TextBoxBase textBox)
        {
            // Checks length only, so " " counts as text.
            return textBox.Text.Length != 0;
        }

        private static void StoreText(
      TextBoxBase textBox,
      DatafeedConnectParameters parameters,
      string key)
        {
            // Text fields go into TextData, while combo box and check box values go through the
            // parameters' own indexer; LoadText reads TextData with the same keys.
            parameters.TextData[key] = textBox.Text;
        }

        private static void LoadText(
      TextBoxBase textBox,
      DatafeedConnectParameters parameters,
      string key)
        {
            textBox.Text = parameters.TextData[key];
        }

        /// <summary>
        /// The control itself asks for no disclaimer at the finish step; the manager's
        /// NeedShowDisclaimer is a separate flag.
        /// </summary>
        public override bool ShowFinishDisclaimer()
        {
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Only runs on explicit disposal; finalizer calls skip managed cleanup, as the
            // standard pattern requires.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace ValbeZa.Rithmic
{
    /// <summary>
    /// Plugin entry point that acts as both broker and market data provider and creates the
    /// settings control, the datafeed and the default instrument filter.
    /// </summary>
    public sealed class DatafeedManager : DatafeedManagerBase, IDatafeedManager, IPlugin, IContractOptionsProvider
    {
        public override Guid Id
        {
            get
            {
                // Fixed identifier that stays the same across runs, so stored connections can find
                // this plugin again.
                return RithmicConsts.PluginId;
            }
        }

		public override string Name => RithmicDatafeed.DatafeedName;

		public override string Description => "Rithmic R|API+ futures datafeed and broker";

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            // Each account connection gets its own datafeed, which is given this manager.
            return new RithmicDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            // A new settings control is built on each call.
            return new RithmicConnectUi.RithmicConnectParamsControl(this);
        }

		public override bool IsBroker => true;

		public override bool IsDatafeedProvider => true;

		public override IInstrumentsFilter DefaultInstrumentFilter => RithmicConnectUi.RithmicConnectParamsControl.CreateInstrumentFilter();

		public override bool NeedShowDisclaimer => true;

        public IEnumerable<ContractOption> GetContractOptions(IInstrument instrument)
        {
            // An iterator with only yield break, so every instrument gets an empty sequence.
            yield break;
        }
    }
}

namespace ValbeZa.Rithmic.Properties {
    /// <summary>
    /// Typed access to the embedded string table; each property is a key lookup with no other
    /// logic.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Created on first read of ResourceManager and reused after that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until set, which makes GetString use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name exactly, or every lookup
                    // fails with MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.Rithmic.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Text of the broker disclaimer, looked up in the culture held in resourceCulture.
        /// </summary>
        internal static string broker_disclaimer_rithmic {
            get {
                return ResourceManager.GetString("broker_disclaimer_rithmic", resourceCulture);
            }
        }
        
        /// <summary>
        /// Display names for server systems follow the same Str_SystemType_ key pattern; GetString
        /// returns null for a key that is absent from every culture in the fallback chain.
        /// </summary>
        internal static string Str_SystemType_MesCapitalChicagoArea {
            get {
                return ResourceManager.GetString("Str_SystemType_MesCapitalChicagoArea", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_MesCapitalChicagoAreaAggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_MesCapitalChicagoAreaAggregated", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01 {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01Aggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01Aggregated", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01Colo75 {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01Colo75", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01Europe {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01Europe", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01EuropeAggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01EuropeAggregated", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01Frankfurt {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01Frankfurt", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01FrankfurtAggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01FrankfurtAggregated", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01Singapore {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01Singapore", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01SingaporeAggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01SingaporeAggregated", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01Test {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01Test", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01TestAgg {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01TestAgg", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01USEast {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01USEast", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01USEastAggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01USEastAggregated", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01USWest {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01USWest", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_Rithmic01USWestAggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_Rithmic01USWestAggregated", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup as the other system names, with the paper trading key.
        /// </summary>
        internal static string Str_SystemType_RithmicPaperTrading {
            get {
                return ResourceManager.GetString("Str_SystemType_RithmicPaperTrading", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_RithmicPaperTradingColo75 {
            get {
                return ResourceManager.GetString("Str_SystemType_RithmicPaperTradingColo75", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_RithmicPaperTradingEurope {
            get {
                return ResourceManager.GetString("Str_SystemType_RithmicPaperTradingEurope", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_RithmicPaperTradingFrankfurt {
            get {
                return ResourceManager.GetString("Str_SystemType_RithmicPaperTradingFrankfurt", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_RithmicPaperTradingFrankfurtAggregated {
            get {
                return ResourceManager.GetString("Str_SystemType_RithmicPaperTradingFrankfurtAggregated", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_RithmicPaperTradingSatellite {
            get {
                return ResourceManager.GetString("Str_SystemType_RithmicPaperTradingSatellite", resourceCulture);
            }
        }

        /// <summary>
        /// Each call looks up the string again, so changing Culture between calls changes the text
        /// that is returned.
        /// </summary>
        internal static string Str_SystemType_TopstepTrader {
            get {
                return ResourceManager.GetString("Str_SystemType_TopstepTrader", resourceCulture);
            }
        }
        
        internal static string Str_SystemType_TopstepTraderEurope {
            get {
                return ResourceManager.GetString("Str_SystemType_TopstepTraderEurope", resourceCulture);
            }
        }
        
        /// <summary>
        /// The final system name entry; any new name needs its key added to the resource file as
        /// well as a property here.
        /// </summary>
        internal static string Str_SystemType_TopstepTraderFrankfurt {
            get {
                return ResourceManager.GetString("Str_SystemType_TopstepTraderFrankfurt", resourceCulture);
            }
        }
    }
}
