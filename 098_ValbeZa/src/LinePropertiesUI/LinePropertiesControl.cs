/*
 * Edits the pen and fill colour of a line drawing. InitializeComponent lays out the rows through
 * the base AddPenRows and AddRow and wires each control to a handler. An edit reaches
 * RefreshPropertiesFromUI only when isUpdatingUI is clear. That method builds a
 * TagDrawingProperties from the controls, puts its pen and the fill colour on the drawing, and
 * then lets the base raise its change event. Showing values goes the other way through
 * UpdateUIFromTag, and a null tag there restores the defaults.
 */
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
            // This must run first, because it creates the controls that every other member reads.
            InitializeComponent();
        }
        #endregion

        #region Methods

        #region Overrides

		public override void SetProperties(IChartDrawing drawing)
		{
			base.SetProperties(drawing);
		}

        /// <summary>
        /// Puts the pen and fill that the panel shows on the drawing.
        /// </summary>
        protected override void RefreshPropertiesFromUI()
		{
			// A new tag is built from the controls on each edit, so nothing cached can go stale.
			var tag = CreateDrawingPropertiesTag();
			// Color converts to a Color? that always has a value. The drawing's back colour is
			// therefore set on every refresh, even a transparent one, while the tag leaves its
			// brush null when alpha is 0.
			ApplyToDrawing(tag.Pen, colBtnFillColor.Color);
			// The drawing is updated before the base raises the change event, so listeners see the
			// new pen.
			base.RefreshPropertiesFromUI();
		}

		protected override void InternalRestoreDefaultProperties()
		{
			// A null tag selects the default blue pen and an empty fill.
			UpdateUIFromTag(null);
		}

		/// <summary>
		/// Shows the tag's pen and fill (the default pen without a tag).
		/// </summary>
		protected override void UpdateUIFromTag(Tag tag)
		{
			// Any tag that is not a TagDrawingProperties, or a null tag, falls back to the
			// defaults.
			var properties = tag as TagDrawingProperties;
			var pen = properties?.Pen ?? TagDrawingProperties.DefaultDrawingBluePen;
			ShowPen(pen, numBoxLineThickness, cboLineStyle, colBtnLineColor);
			// Only a SolidBrush yields a fill colour. Any other brush, or none, gives Color.Empty.
			fillColor = (properties?.BackColor as System.Drawing.SolidBrush)?.Color ?? System.Drawing.Color.Empty;
			colBtnFillColor.Color = fillColor;
		}

        public override void UpdateUIFromTemplate(BaseDrawingTemplateItem fd)
		{
			base.UpdateUIFromTemplate(fd);
		}

		protected override Tag GetPropertiesTag(DrawingPropertiesWorkspaceItem dpwi)
		{
			return base.GetPropertiesTag(dpwi);
		}

        public override Tag CreatePropertiesTag()
        {
            return CreateDrawingPropertiesTag();
        }

        #endregion

        /// <summary>
        /// The drawing properties that the panel shows.
        /// </summary>
        private TagDrawingProperties CreateDrawingPropertiesTag()
        {
            // Alpha 0, as with Color.Empty, means no brush; any other colour becomes a SolidBrush.
            return new TagDrawingProperties(PenFromUI(numBoxLineThickness, cboLineStyle, colBtnLineColor), colBtnFillColor.Color.A == 0 ? null : new System.Drawing.SolidBrush(colBtnFillColor.Color));
        }

        #endregion

        #region EventHandling

        private void OnLineThicknessChanged(object sender, EventArgs e)
        {
            // The guard keeps values filled in by the base through ShowInUI from being written
            // back as user edits.
            if (!isUpdatingUI)
                RefreshPropertiesFromUI();
        }

        private void OnLineStyleChanged(object sender, EventArgs e)
        {
            if (!isUpdatingUI)
                RefreshPropertiesFromUI();
        }

        /// <summary>
        /// The name is not part of the tag, yet a name edit still re-applies the pen and fill and
        /// raises the change event.
        /// </summary>
        private void OnDrawingNameChanged(object sender, EventArgs e)
        {
            if (!isUpdatingUI)
                RefreshPropertiesFromUI();
        }

        #endregion

        #region Resources Dispose

        /// <summary>
        /// The components container is the one InitializeComponent creates.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
