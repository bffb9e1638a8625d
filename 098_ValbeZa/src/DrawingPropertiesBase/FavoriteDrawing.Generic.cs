using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using ValbeZa.Plugins;
using System.ComponentModel;
using DRASALIA;
using System.Windows.Forms;
using DRASALIA.Tags;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.DrawingTemplate;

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

        /// <summary>
        /// Always null, even after SetDrawing, because the setter stores nothing.
        /// </summary>
        public IChartDrawing GetDrawing()
        {
            return null;
        }

        public void SetDrawing(IChartDrawing value)
        {
        }

        public IChart Chart
        {
            // The getter always returns null and the setter drops the value, so a chart assigned
            // here is not kept.
            get { return null; }
            set { }
        }

        #endregion

        #region Events

        /// <summary>
        /// These add and remove methods attach nothing, so handlers passed in are never called.
        /// </summary>
        public void AddChartChangedHandler(EventHandler<EventArgs> handler)
        {
        }

        public void RemoveChartChangedHandler(EventHandler<EventArgs> handler)
        {
        }

        public void AddPropertiesChangedHandler(EventHandler handler)
        {
        }

        public void RemovePropertiesChangedHandler(EventHandler handler)
        {
        }

        #endregion

        #region Methods

        #region Public

        public virtual void SetProperties(IChartDrawing drawing)
        {
        }

        #endregion

        #region Protected

		/// <summary>
		/// Always 0, even when the value is absent or the dictionary is empty, so callers cannot
		/// detect a missing value from the result.
		/// </summary>
		protected int IndexOfValue<TKey, TValue>(TValue value, Dictionary<TKey, TValue> dict)
		{
			return 0;
		}

        protected void InitializeDefaults()
        {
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
            
        }

        public void LoadFromWorkspace(DrawingPropertiesWorkspaceItem dpwi)
        {
        }

        public void LoadFromTemplate(BaseDrawingTemplateItem fd)
        {
        }

        public void ResetToDefaults()
        {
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
        }

        protected virtual Tag GetPropertiesTag(DrawingPropertiesWorkspaceItem dpwi)
        {
            return null;
        }

        public virtual Tag CreatePropertiesTag()
        {
            return null;
        }

        #endregion

        #endregion
    }
}
