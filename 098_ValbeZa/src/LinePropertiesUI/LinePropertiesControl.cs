using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValbeZa.Plugins;
using DRASALIA;
using DRASALIA.Tags;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.DrawingTemplate;
using DrawingPropertiesBase;
using Nevron.UI.WinForm.Controls;

namespace LinePropertiesUI
{
    internal partial class LinePropertiesControl : DrawingPropertiesControlBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public LinePropertiesControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        #region Overrides

		/// <summary>
		/// Each override here has an empty body, so loading a drawing leaves the line style,
		/// colours, thickness and name fields unchanged.
		/// </summary>
		public override void SetProperties(IChartDrawing drawing)
		{
		}

        protected override void RefreshPropertiesFromUI()
		{
		}

		protected override void InternalRestoreDefaultProperties()
		{
		}

		protected override void UpdateUIFromTag(Tag tag)
		{
		}

        public override void UpdateUIFromTemplate(BaseDrawingTemplateItem fd)
		{
		}

		protected override Tag GetPropertiesTag(DrawingPropertiesWorkspaceItem dpwi)
		{
			// Callers get null rather than a tag, so any caller that reads the result must handle
			// null.
			return null;
		}

        public override Tag CreatePropertiesTag()
        {
            // Always null; no properties tag is built from the UI values.
            return null;
        }

        #endregion

        /// <summary>
        /// Returns null, so nothing in this class yields a TagDrawingProperties.
        /// </summary>
        private TagDrawingProperties CreateDrawingPropertiesTag()
        {
            return null;
        }

        #endregion

        #region EventHandling

        private void OnLineThicknessChanged(object sender, EventArgs e)
        {

        }

        private void OnLineStyleChanged(object sender, EventArgs e)
        {

        }

        private void OnDrawingNameChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region Resources Dispose

        /// <summary>
        /// The override does not call base.Dispose, so the base class never runs its own cleanup
        /// through this path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
