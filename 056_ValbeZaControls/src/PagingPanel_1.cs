/*
 * Shows a page number box between previous and next buttons, with the total page count beside it.
 * It raises CurrentPageChanged with the old and new page so that a handler can veto the change.
 * Page reads and writes the number box directly. SetupPages sets the count label and the box's
 * range before the page, so the page is set only once the new Maximum is in place. A vetoed change
 * puts the box back to its minimum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public partial class PagingPanel : UserControl
    {
        public event EventHandler<PageChangedEventArgs> CurrentPageChanged;
        private int _pagesCount;

        public PagingPanel()
        {
            InitializeComponent();

            // Keeps the panel at least as tall as FormUtils reports for it, replacing the 20-pixel
            // minimum set by the designer.
            MinimumSize = new Size(0, FormUtils.GetPreferredHeight(this));

            numUpDown.Increment = new decimal(1);
            numUpDown.Minimum = new decimal(1);

            buttonNext.SetupAsFlat();
            buttonPrev.SetupAsFlat();
        }

        [DefaultValue(0)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int PagesCount
        {
            get { return _pagesCount; }
            set
            {
                _pagesCount = value;
                // Only the label changes here. The number box's Maximum is set by SetupPages.
                labelTotalPagesCount.Text = String.Format("{0}", value);
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        public int Page
        {
            get { return (int)numUpDown.Value; }
            set { numUpDown.Value = value; }
        }

        public void SetupPages(int page, int pagesCount)
        {
            PagesCount = pagesCount;
            // The range is set before the page so the new page is checked against the new limits.
            // For example, SetupPages(5, 8) sets Maximum to 8 before Page becomes 5.
            numUpDown.Minimum = 1;
            numUpDown.Maximum = pagesCount;
            Page = page;
        }

        public void ResetPages()
        {
            SetupPages(0, 0);
        }

        protected virtual bool OnCurrentPageChanged(int prePage, int newPage)
        {
            bool cancel = false;

            if (CurrentPageChanged != null)
            {
                var e = new PageChangedEventArgs(prePage, newPage);
                // Handlers get a null sender and all share one args object, so the last handler to
                // set Cancel decides.
                CurrentPageChanged(null, e);
                cancel = e.Cancel;
            }

            return cancel;
        }

        private void PageChanged(int prePage, int newPage)
        {
            var cancel = OnCurrentPageChanged(prePage, newPage);

            // A veto sends the box back to its first allowed page rather than to prePage.
            if (cancel)
                numUpDown.Value = numUpDown.Minimum;
        }

        #region Event Handlers

        private void OnButtonNextClick(object sender, EventArgs e)
        {
            PageChanged(Page, Page + 1);
        }

        private void OnButtonPrevClick(object sender, EventArgs e)
        {
            PageChanged(Page, Page - 1);
        }

        private void OnNumUpDownOnValueChanged(object sender, EventArgs e)
        {
            // The page typed or set is the one asked for.
            PageChanged(Page, Page);
        }

        #endregion

        #region SubElements

        public class PageChangedEventArgs
        {
            private readonly int _prevPage;
            private readonly int _newPage;
            private bool _cancel = false;

            public PageChangedEventArgs(int prevPage, int newPage)
            {
                _prevPage = prevPage;
                _newPage = newPage;
            }

            public int PrevPage
            {
                get
                {
                    return _prevPage;
                }
            }

            public int NewPage
            {
                get
                {
                    return _newPage;
                }
            }

            public bool Cancel
            {
                get { return _cancel; }
                set { _cancel = value; }
            }
        }

        #endregion
    }
}
