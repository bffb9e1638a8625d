/*
 * Property-grid file name editor whose InitializeDialog override neither calls the base method nor
 * changes the OpenFileDialog.
 */
namespace ValbeZa.API
{
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Xml.XPath;
    
    internal class DocFileEditor : FileNameEditor
    {
        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
        }
    }
}
