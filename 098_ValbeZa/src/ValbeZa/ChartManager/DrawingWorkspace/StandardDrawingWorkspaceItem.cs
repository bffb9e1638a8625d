#region Using declarations

using System;
using System.Drawing;
using System.Dynamic;
using System.Xml.Serialization;

using Newtonsoft.Json;
using ValbeZa.Plugins;
using ValbeZa.API;
using DRASALIA;
using ValbeZa.ChartManager.DrawingTemplate;

// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable InconsistentNaming

#endregion

namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// Base for workspace items that store pen and fill settings taken from a standard chart
    /// drawing.
    /// </summary>
    [Serializable]
    public abstract partial class StandardDrawingWorkspaceItem : BaseDrawingWorkspaceItem
    {
        #region Construction

        protected StandardDrawingWorkspaceItem() {}

        protected StandardDrawingWorkspaceItem(Taggable taggable, PanelDescriptor panelDescriptor)
            : base(taggable, panelDescriptor)
        {
            // Runs after the base constructor, so pen and fill are copied once the shared drawing
            // state is set.
            GetPropertiesFromObject(taggable);
        }
        #endregion

        #region General Drawings --> StockCharts
        protected void GetPropertiesFromObject(Taggable taggable)
        {
            // Only lines, ellipses and rectangles carry pen data here; any other type leaves
            // XmlPen and XmlFill unchanged.
            if (taggable is ChartTrendLine)
            {
                ChartTrendLine drawingObject = (ChartTrendLine)taggable;

                XmlPen = ValbeZa.Helper.XmlConvertHelper.ConvertToXmlPen(drawingObject.Pen);
            }
            else if (taggable is ChartEllipse)
            {
                ChartEllipse drawingObject = (ChartEllipse)taggable;
                XmlPen = ValbeZa.Helper.XmlConvertHelper.ConvertToXmlPen(drawingObject.Pen);
                XmlFill = ValbeZa.Helper.XmlConvertHelper.ConvertFromBrush(drawingObject.Fill);
            }
#if UNRESOLVED_API
            // 135's ChartRectangle is out of the build (another generation of the chart).
            else if (taggable is ChartRectangle)
            {
                ChartRectangle drawingObject = (ChartRectangle)taggable;
                XmlPen = ValbeZa.Helper.XmlConvertHelper.ConvertToXmlPen(drawingObject.Pen);
                XmlFill = ValbeZa.Helper.XmlConvertHelper.ConvertFromBrush(drawingObject.Fill);
            }
#endif
        }
        #endregion

        #region General Drawing --> ICore
        /// <summary>
        /// Pushes the stored flags back onto a drawing being rebuilt on the chart.
        /// </summary>
        protected void AddTags2Drawing(Taggable taggable)

        {
            // Selection is only ever turned on, never cleared, so a drawing that is already
            // selected stays selected.
            if (IsSelected)
                taggable.IsSelected = IsSelected;

            // Protection is stored as a tag under "DPIsProtected" rather than as a property.
            taggable.SetTag("DPIsProtected", IsProtected);

            taggable.AllowWhenReloading = AllowWhenReloading;
            taggable.AllowDelete = AllowDelete;
            taggable.IsVisible = IsVisible;
        }
        #endregion
    }
}
