/*
 * Edits a time of day in a masked text box and exposes the text as a TimeSpan through Value. The
 * mask, prompt and text format all follow Mode, and changing Mode rebuilds them. Value parses the
 * current text when read. When written, it formats hours and minutes, plus seconds in Seconds
 * mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Masked Textbox for Time Values
    /// </summary>
    public class AlroniaTimeTextBox : NMaskedTextBox
    {
        public enum ViewMode
        {
            Seconds,
            Minutes
        }
        /// <summary>
        /// Starts at Seconds, which matches Mode's default. The constructor still calls UpdateMask
        /// because the Mode setter only reacts to a change.
        /// </summary>
        private ViewMode fMode = ViewMode.Seconds;

        public AlroniaTimeTextBox()
        {
            UpdateMask();
        }

        [Browsable(false)]
        public new string Mask
        {
            get
            {
                return base.Mask;
            }
            set
            {
                base.Mask = value;
            }
        }

        [Browsable(false)]
        public override string Text
        {
            set
            {
                base.Text = value;
            }
            get
            {
                return base.Text;
            }
        }

        /// <summary>
        /// Get or sets the View Format
        /// </summary>
        [DefaultValue(ViewMode.Seconds)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ViewMode Mode
        {
            get { return this.fMode; }
            set
            {
                // Skips the rebuild when the mode is unchanged, so assigning the same mode again
                // does no work.
                if (value != this.fMode)
                {
                    this.fMode = value;
                    UpdateMask();
                }
            }
        }

        private void UpdateMask()
        {
            // Seconds mode has three two-digit groups and Minutes mode has two. The prompt '0',
            // with prompts and literals kept in Text, makes unfilled positions read as zeros, so
            // the text can still be parsed.
            base.Mask = (this.fMode == ViewMode.Seconds) ? "!00:00:00; ;H" : "!00:00;0; ;M";
            this.TextMaskFormat = NTextMaskFormat.IncludePromptAndLiterals;
            this.PromptChar = '0';
        }

        /// <summary>
        /// Gets or sets the TimeSpan Value
        /// </summary>
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TimeSpan Value
        {
            get
            {
                // The text is read as a TimeSpan, so "01:30" in Minutes mode means 1 hour 30
                // minutes. Text that fails to parse yields zero.
                if (TimeSpan.TryParse(base.Text, out var rt))
                {
                    return rt;
                }
                return new TimeSpan(0);
            }
            set
            {
                if (this.Mode == ViewMode.Seconds)
                {
                    // Only the hours component is written, so 1 day 2 hours shows as "02:00:00".
                    base.Text = value.ToString(@"hh\:mm\:ss");
                    return;
                }
                // Minutes mode drops the seconds, so 1:30:45 is written as "01:30".
                base.Text = value.ToString(@"hh\:mm");
            }
        }
    }
}
