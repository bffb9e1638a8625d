/*
 * Watches for IBDatafeed dialogs whose caption contains the base CME ticker; both value-setting
 * hooks report success without changing the dialog.
 */
using KeywordDialogWatchers;
using System;
using WindowNavigation;

namespace UiDialogs
{
    internal class ConfigDialogPage : KeywordDialogWatcherBase
    {
        protected override string[] CaptionKeywords
        {
            get
            {
                // The single caption keyword comes from the dialog's identifier data each time it
                // is read.
                return new string[]
                {
                    base.UiDialog.AdditionalIdentifierData.BaseCMETicker
                };
            }
        }

        protected override DatafeedSystemType SystemType
        {
            get
            {
                return DatafeedSystemType.IBDatafeed;
            }
        }

        protected override bool SetValuesToUpdatedUiDialog(IntPtr handle)
        {
            return true;
        }

        protected override bool SetValuesToUiDialog(IntPtr handle)
        {
            return true;
        }
    }
}
