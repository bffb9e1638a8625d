/*
 * Host services on top of the main workspace host. They cover message boxes, creating charts and
 * single-tab chart groups, adding and detaching controls, window titles and captions, and the
 * active document. They also cover batch operations, workspace loading, and style and skin
 * changes.
 */
namespace ValbeZa.Plugins
{
    public interface IHostManager : IMainWorkspaceHost
    {
        IMsgBoxService MsgBox { get; }
        IChart CreateChart(Instrument instrument);
        IChartGroup CreateSingleTabChartGroup(Instrument instrument);
        IControlHost AddControl(IControl control, string name, string description);
        IControlHost AddControl(IControl control, string name, string description, int imageIndex);
        void DetachControl(IControl control, System.Drawing.Size windowSize);
        void ShowWarning(string message);
        string CreateWndTitle(string subTitle);
        /// <summary>
        /// extension defaults to an empty string, so CreateWindowCaption() with no argument
        /// compiles.
        /// </summary>
        string CreateWindowCaption(string extension = "");
        void UpdateActiveDocument();
        string GetActiveDocumentName();
        void BeginBatchOperation();
        void EndBatchOperation();
        /// <summary>
        /// Every parameter is optional: workspace defaults to null and both flags to false.
        /// </summary>
        void LoadWorkspace(
            WorkspaceInfo workspace = null,
            bool ignoreCurrent = false,
            bool force = false);

        void SetStyle(
            GuiStyles guiStyle);

        /// <summary>
        /// Unlike SetStyle, which returns nothing, SetSkin returns a bool.
        /// </summary>
        bool SetSkin(
            string skinPath);

        System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> RootControls { get; }
    }
}
