using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.Plugins;
using System.ComponentModel;
using DRASALIA;
using System.Windows.Forms;
using DRASALIA.Tags;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.DrawingTemplate;
using ValbeZa.Controls;
using ValbeZa.TradingGui.Charting;

namespace DrawingPropertiesBase
{
    /// <summary>
    /// Plugin-UserControl for the basic favorite system; every drawings uses this base-class
    /// </summary>
    internal class DrawingPropertiesControlBase : AlroniaBaseUserControl
    {
        #region ReadOnly-Members

        /// <summary>
        /// Maps a display text to a DashStyle; readonly fixes the instance, but derived controls
        /// may still add or remove entries.
        /// </summary>
        protected readonly Dictionary<string, DashStyle> dashStyles;

        #endregion

        #region Private-Members

        private IChartDrawing drawing;
        private IChart chart;
        private EventHandler<EventArgs> chartChanged;
        private EventHandler propertiesChanged;

        /// <summary>
        /// Derived controls can set this while they fill the UI, so their change handlers can tell
        /// UI filling apart from user edits.
        /// </summary>
        protected bool isUpdatingUI;
        #endregion

        #region Constructors

        public DrawingPropertiesControlBase()
        {
            // Created empty, so every lookup finds nothing until an entry is added.
            this.dashStyles = new Dictionary<string, DashStyle>();
            InitializeDefaults();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Always 0, so every control derived from this class reports the same priority.
        /// </summary>
        public int GetPriority()
        {
            return 0;
        }

        /// <summary>
        /// Always 0 whatever the drawing holds.
        /// </summary>
        public int GetLineCount()
        {
            return 0;
        }

        public IChartDrawing GetDrawing()
        {
            return drawing;
        }

        public void SetDrawing(IChartDrawing value)
        {
            drawing = value;
        }

        public IChart Chart
        {
            get { return chart; }
            set
            {
                chart = value;
                chartChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Events

        public void AddChartChangedHandler(EventHandler<EventArgs> handler)
        {
            chartChanged += handler;
        }

        public void RemoveChartChangedHandler(EventHandler<EventArgs> handler)
        {
            chartChanged -= handler;
        }

        public void AddPropertiesChangedHandler(EventHandler handler)
        {
            propertiesChanged += handler;
        }

        public void RemovePropertiesChangedHandler(EventHandler handler)
        {
            propertiesChanged -= handler;
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Shows the drawing's properties; the panel's changes go to this drawing.
        /// </summary>
        public virtual void SetProperties(IChartDrawing drawing)
        {
            SetDrawing(drawing);
            ShowInUI(() => UpdateUIFromTag(drawing?.PropertiesTag));
        }

        #endregion

        #region Protected

		/// <summary>
		/// The position of the value among the dictionary's values, or -1.
		/// </summary>
		protected int IndexOfValue<TKey, TValue>(TValue value, Dictionary<TKey, TValue> dict)
		{
			return new List<TValue>(dict.Values).IndexOf(value);
		}

        /// <summary>
        /// The line styles the panels offer, by name.
        /// </summary>
        protected void InitializeDefaults()
        {
            dashStyles.Clear();
            foreach (DashStyle style in new[] { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot })
                dashStyles.Add(style.ToString(), style);
        }

        protected void ClearCache()
        {
        }

        protected void RefreshLayout()
        {
        }

        /// <summary>
        /// Refresh the drawing-properties from UI.
        /// </summary>
        protected virtual void RefreshPropertiesFromUI()
        {
            propertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        public void LoadFromWorkspace(DrawingPropertiesWorkspaceItem dpwi)
        {
            ShowInUI(() => UpdateUIFromTag(GetPropertiesTag(dpwi)));
            RefreshPropertiesFromUI();
        }

        public void LoadFromTemplate(BaseDrawingTemplateItem fd)
        {
            ShowInUI(() => UpdateUIFromTemplate(fd));
            RefreshPropertiesFromUI();
        }

        public void ResetToDefaults()
        {
            ShowInUI(InternalRestoreDefaultProperties);
            RefreshPropertiesFromUI();
        }

        /// <summary>
        /// Fills the UI with isUpdatingUI set, so the fill is no user edit.
        /// </summary>
        private void ShowInUI(Action fill)
        {
            isUpdatingUI = true;
            try
            {
                fill();
            }
            finally
            {
                isUpdatingUI = false;
            }
        }

        /// <summary>
        /// Shows a pen in the thickness, style and colour controls of a panel.
        /// </summary>
        protected void ShowPen(Pen pen, NumericUpDown thickness, ComboBox style, AlroniaColorButton color)
        {
            thickness.Value = Math.Max(thickness.Minimum, Math.Min(thickness.Maximum, (decimal)pen.Width));
            style.SelectedIndex = IndexOfValue(pen.DashStyle, dashStyles);
            color.Color = pen.Color;
        }

        /// <summary>
        /// The pen that the thickness, style and colour controls of a panel show.
        /// </summary>
        protected Pen PenFromUI(NumericUpDown thickness, ComboBox style, AlroniaColorButton color)
        {
            var name = style.SelectedItem as string;
            return new Pen(color.Color, (float)thickness.Value) { DashStyle = name != null ? dashStyles[name] : DashStyle.Solid };
        }

        /// <summary>
        /// The rows of the drawing's name and pen that every panel starts with.
        /// </summary>
        protected void AddPenRows(Label nameLabel, TextBox name, Label colorLabel, AlroniaColorButton color, Label styleLabel, ComboBox style, Label thicknessLabel, NumericUpDown thickness)
        {
            AddRow(nameLabel, "Name", name);
            AddRow(colorLabel, "Line color", color);
            AddRow(styleLabel, "Line style", style);
            AddRow(thicknessLabel, "Line thickness", thickness);
            style.DropDownStyle = ComboBoxStyle.DropDownList;
            style.Items.AddRange(new List<string>(dashStyles.Keys).ToArray());
            thickness.Minimum = 1;
            thickness.Maximum = 10;
        }

        /// <summary>
        /// Puts a label and its control on the next row of the panel.
        /// </summary>
        protected void AddRow(Label label, string text, Control control)
        {
            var top = 8 + Controls.Count / 2 * 28;
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(8, top + 3);
            control.Location = new Point(110, top);
            control.Width = 140;
            Controls.Add(label);
            Controls.Add(control);
        }

        /// <summary>
        /// Puts the pen (and the fill, unless null) on the drawing the panel shows.
        /// </summary>
        protected void ApplyToDrawing(Pen pen, Color? fill)
        {
            var taggable = drawing as Taggable;
            if (taggable == null)
                return;
            taggable.Pen = pen;
            if (fill.HasValue)
                taggable.Set(DefaultTags.BackColor, fill.Value);
        }

		/// <summary>
		/// Restore default values
		/// </summary>
		protected virtual void InternalRestoreDefaultProperties()
		{
		}

		/// <summary>
		/// Update UI-controls by tag
		/// </summary>
		/// <param name="tag">The drawing-properties to fill the UI</param>
		protected virtual void UpdateUIFromTag(Tag tag)
		{
		}

        /// <summary>
        /// Update the UI by FavoriteDrawingsWorkspace* object
        /// </summary>
        /// <param name="fd">The drawing-properties to use</param>
        public virtual void UpdateUIFromTemplate(BaseDrawingTemplateItem fd)
        {
            var back = Color.FromName(fd.BackColor ?? string.Empty);
            int argb;
            if (int.TryParse(fd.BackColor, out argb))
                back = Color.FromArgb(argb);
            var pen = string.IsNullOrEmpty(fd.PenColor) ? null : new Pen(Color.FromArgb(Convert.ToInt32(fd.PenColor)), fd.Width) { DashStyle = fd.Style };
            UpdateUIFromTag(new TagDrawingProperties(pen, back.A == 0 ? null : new SolidBrush(back)));
        }

        protected virtual Tag GetPropertiesTag(DrawingPropertiesWorkspaceItem dpwi)
        {
            var dp = dpwi?.DpTag;
            if (dp == null)
                return null;
            var back = dp.BackColor.ToColor();
            return new TagDrawingProperties(new Pen(dp.Color.ToColor(), (float)dp.Width) { DashStyle = (DashStyle)dp.Style }, back.IsEmpty ? null : new SolidBrush(back));
        }

        public virtual Tag CreatePropertiesTag()
        {
            return null;
        }

        #endregion

        #endregion
    }
}
