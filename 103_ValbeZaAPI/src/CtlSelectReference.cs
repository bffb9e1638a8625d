/*
 * A user control, built on AlroniaBaseUserControl, that acts as the select-reference dialog. It
 * holds a Nevron tab control with three pages, a list view, a label and four buttons, and takes
 * the script manager at construction. It exposes the chosen references as a sequence of strings.
 * Reference panels report picks through AddReference with a type, name, location and tag;
 * GacReferencePanel does so for each selected assembly.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

#endregion

namespace ValbeZa.API
{
    public class CtlSelectReference : AlroniaBaseUserControl, ISelectReferenceDialog
    {
        private NListView NListView1;
        private NTabPage NTabPage1;
        private NTabPage NTabPage2;
        private NTabPage NTabPage3;
        private Label NLabel2;
        private NTabControl NTabControl1;
        private NButton NButton1;
        private NButton NButton3;
        private NButton NButton2;
        private NButton NButton4;
        private Container components;
        private ColumnHeader columnHeader2;
        private readonly IScriptManager _scriptManager;

        public IEnumerable<string> References
        {
            get
            {
                yield break;
            }
            set
            {
            }
        }

        public CtlSelectReference(IScriptManager scriptManager)
        {
        }

        protected override void OnLoad(System.EventArgs e)
        {
        }

        #region ISelectReferenceDialog Members

        /// <summary>
        /// GacReferencePanel calls this with ReferenceType.Gac, the assembly name, the dll path
        /// from its Location column, and the GacAssemblyName it parsed as the tag.
        /// </summary>
        public void AddReference(ReferenceType referenceType, string referenceName, string referenceLocation,
                                 object tag)
        {
        }

        #endregion

        private void Dialog_AssemblyBrowseClick(string path)
        {
        }

        private void OK_Button_Click(object sender, System.EventArgs e)
        {
        }

        private void InitializeComponent()
        {
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
        }

        private void NListView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Designer components are released only on an explicit Dispose, where disposing is true;
        /// finalizer runs skip them. The base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null, so it is checked before being disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeTabs()
        {
        }
    }
}
