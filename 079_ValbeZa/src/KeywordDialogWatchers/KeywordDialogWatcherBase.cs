using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Helper.Gui;
using WindowNavigation;

namespace KeywordDialogWatchers
{
    /// <summary>
    /// Watches for a dialog of another program whose caption holds one of the keywords, and fills it in:
    /// a window seen for the first time through SetValuesToUiDialog, one seen again (the dialog updated)
    /// through SetValuesToUpdatedUiDialog. A window whose setter returns false is tried again when it is
    /// next seen. Under Mono the caption of a window is not read, so no dialog is found.
    /// </summary>
    internal abstract class KeywordDialogWatcherBase : GuiControlsNavigator
    {
        private readonly HashSet<IntPtr> handledDialogs = new HashSet<IntPtr>();

        /// <summary>The dialog watched for, with the data that identifies it.</summary>
        public UiDialogDescription UiDialog { get; set; }

        protected abstract string[] CaptionKeywords { get; }

        protected abstract DatafeedSystemType SystemType { get; }

        protected abstract bool SetValuesToUiDialog(IntPtr handle);

        protected abstract bool SetValuesToUpdatedUiDialog(IntPtr handle);

        protected override bool HandleWindow(IntPtr handle)
        {
            string caption = GetCaption(handle);
            if (string.IsNullOrEmpty(caption) || !this.CaptionKeywords.Any(caption.Contains))
                return false;
            bool done = this.handledDialogs.Contains(handle)
                ? this.SetValuesToUpdatedUiDialog(handle)
                : this.SetValuesToUiDialog(handle);
            if (done)
                this.handledDialogs.Add(handle);
            return done;
        }
    }

    /// <summary>A dialog a watcher looks for.</summary>
    internal class UiDialogDescription
    {
        public UiDialogIdentifierData AdditionalIdentifierData { get; set; } = new UiDialogIdentifierData();
    }

    /// <summary>Data beside the caption that identifies a dialog.</summary>
    internal class UiDialogIdentifierData
    {
        /// <summary>The base CME ticker that the dialog's caption shows.</summary>
        public string BaseCMETicker { get; set; }
    }
}
