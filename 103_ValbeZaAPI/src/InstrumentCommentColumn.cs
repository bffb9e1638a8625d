/*
 * Declares a sealed column type on SimplyStandartColumnBase with an empty OnInit override and a
 * DisplayName that yields null.
 */
using System.Windows.Forms;
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API
{
    [DescriptionLocalized(nameof(Resources.Str_InstrumentCommentColumn_Description), typeof(Resources))]
    public sealed class InstrumentCommentColumn : SimplyStandartColumnBase
    {
        protected override void OnInit()
        {
        }

        /// <summary>
        /// Returns true for every pushed cell value without reading grid or e.
        /// </summary>
        protected override bool OnNewValuePushed(DataGridView grid, DataGridViewCellValueEventArgs e)
        {
            return true;
        }

        public override string DisplayName => null;
    }
}
