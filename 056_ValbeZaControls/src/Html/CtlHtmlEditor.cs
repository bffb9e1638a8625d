/*
 * An editor control built around a multiline watermarked text box that fills it. Text reads and
 * writes the box's text, and TextChanged subscriptions attach to the box's own event.
 * InitializeComponent creates only that text box. DisposeControl releases the components
 * container, when one exists, before the base class does its own cleanup.
 */
using ValbeZa.Helper.Text;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace ValbeZa.Controls.Html
{
    public class CtlHtmlEditor : AlroniaBaseUserControl
    {
        IBrowserComponent _inner = null;

        IContainer components;
        SplitContainer splitContainer;
        TableLayoutPanel tableLayoutPanel;
        AlroniaDockingToolbar toolbar;
        ToolbarCommand cmdUndo;
        ToolbarCommand cmdItalic;
        ToolbarCommand cmdSelectAll;
        ToolbarCommand cmdCut;
        ToolbarCommand cmdCopy;
        AlignedWatermarkedTextBox plainTextBox;
        AlroniaLinkLabel linkLabel;

        public int TextLength => 0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public new event EventHandler TextChanged
        {
            add
            {
                // plainTextBox must already exist when a handler is added, which the constructor
                // ensures by calling InitializeComponent first.
                plainTextBox.TextChanged += value;
            }
            remove
            {
                plainTextBox.TextChanged -= value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public new string Text 
        {
            get => plainTextBox.Text;
            set
            {
                plainTextBox.Text = value;
            }
        }

        public bool EnableStyle 
        {
            get => true;
            set
            {
            }
        }

        public CtlHtmlEditor()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Releases the editor's components, then the base's token source.
        /// </summary>
        protected override void DisposeControl(bool disposing)
        {
            // The null-conditional call covers the case where no components container was ever
            // created.
            components?.Dispose();
            base.DisposeControl(disposing);
        }

        void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private static void Browser_LinkClicked(object sender, LinkClickedCancelEventArgs e)
        {
        }

        private void Browser_MouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
        }

        void cmdUndo_Click(object sender, CommandEventArgs e)
        {
        }

        void cmdItalic_Click(object sender, CommandEventArgs e)
        {
        }
       
        void cmdSelectAll_Click(object sender, CommandEventArgs e)
        {
        }
        
        void cmdCut_Click(object sender, CommandEventArgs e)
        {
        }
        
        void cmdCopy_Click(object sender, CommandEventArgs e)
        {
        }

        void Browser_TextChanged(object sender, EventArgs e)
        {
        }

        void Browser_SelectionChanged(object sender, SelectionEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The editor in its plain form: the text box over the whole control.
        /// </summary>
        private void InitializeComponent()
        {
            plainTextBox = new AlignedWatermarkedTextBox { Dock = DockStyle.Fill, Multiline = true, Name = "plainTextBox" };
            // The aligned box keeps its edit one line high, centred; here the edit fills the box.
            plainTextBox.Controls[0].Dock = DockStyle.Fill;
            Controls.Add(plainTextBox);
        }
    }
}
