/*
 * Declares a control that groups several IChart instances. It applies templates across them with
 * the initiating chart named, builds per-chart menu and toolbar items for later release, and
 * prints or renders the whole group to an image.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IChartGroup : IControl
    {
        bool HasTabForSyncTemplate { get; }
        IEnumerable<IChart> Charts { get; }
        string TemplateCategory { get; }
        string SelectedTemplateName { get; }
        ChartMode ChartsMode { get; set; }
        bool IsGalleryMode { get; }

        /// <summary>
        /// Menu items are created per chart and handed back through
        /// ReleaseChartGroupMenuItem(ToolStripMenuItem).
        /// </summary>
        ToolStripMenuItem CreateChartGroupMenuItem(IChart chart);
        ToolStripMenuItem CreateChartTemplateSyncMenuItem(IChart chart);
        void RemoveChartTemplateSyncMenuItem(IChart chart);
        void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem);

        /// <summary>
        /// Toolbar items are typed as object. The object overload of ReleaseChartGroupMenuItem is
        /// the matching release call.
        /// </summary>
        object CreateChartGroupToolbarItem(IChart chart, object command = null);
        void ReleaseChartGroupMenuItem(object command);

        /// <summary>
        /// Both template methods name the initiator chart alongside the template.
        /// </summary>
        void ApplyChartsTemplate(TemplateItem template, IChart initiator);
        void ApplyChartsTemplatePart(TemplateItem template, ChartTemplatePart templatePart, IChart initiator);
        void Print();
        Image Draw2Image(bool chartOnly, bool drawWatermark);
        bool CanActivate(IControl control);
        void Activate(IControl control);
        bool ProcessHotKey(Keys keyData, IChart chart);
    }
}
