/*
 * Accepts drags onto a CefSharp browser and does nothing when the page's draggable regions change.
 */
using System.Collections.Generic;
using CefSharp;
using CefSharp.Enums;

namespace DragHandling
{
    class BrowserDragHandler : IDragHandler
    {
        #region Implementation of IDragHandler

        public bool OnDragEnter(IWebBrowser webBrowser, IBrowser browser, IDragData dragData, DragOperationsMask mask)
        {
            // Returning true tells CefSharp to cancel the drag instead of handling it.
            return true;
        }

        public void OnDraggableRegionsChanged(IWebBrowser webBrowser, IBrowser browser, IFrame frame, IList<DraggableRegion> regions)
        {
        }

        #endregion
    }
}
