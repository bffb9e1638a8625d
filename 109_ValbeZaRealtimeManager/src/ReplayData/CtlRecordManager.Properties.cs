/*
 * Supplies the workspace caption and image for the panel. The caption is the localized replay
 * manager title, the image index is 0 and IsDefaultCaption reads true, whatever is assigned,
 * because both setters ignore their value.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal sealed partial class CtlRecordManager : IWorkspaceItem, ICaptionProvider, ICaptionImageProvider
    {
        #region ICaptionProvider Members

        public bool IsDefaultCaption
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public string DefaultCaption
        {
            get
            {
                return Common.GetLangText("AT Replay Data Manager");
            }
        }

        #endregion

        #region ICaptionImageProvided Members

        public int ImageIndex
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        #endregion
    }
}
