/*
 * A user control holding a single NTextBox field and a components container, with GetText and
 * SetText as its text accessors and a PreviewKeyDown handler for the box.
 */
#region usings

using System.ComponentModel;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

#endregion

namespace TextInputControls
{
    internal class TextInputControl : AlroniaBaseUserControl
    {
        private IContainer components;
        private NTextBox textBox;

        public string GetText()
        {
            // Returns null rather than the box text, so callers must handle a null result.
            return null;
        }
        public void SetText(string value)
        {
        }

        #region ConstructorAndDispose

        /// <summary>
        /// Standard constructor
        /// </summary>
        public TextInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the components container only when disposing is true and it exists;
            // base.Dispose always runs.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region EventHandlers

        private void OnTextBoxPreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
        }

        #endregion

        private void InitializeComponent()
        {
        }
    }
}
