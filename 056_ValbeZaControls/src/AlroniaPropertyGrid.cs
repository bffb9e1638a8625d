/*
 * A property grid that carries an NPalette for INPaletteProvider and, when a property value is
 * edited, first lets the selected object react through IValbeZaDynamicPropertyGridObject and then
 * raises the usual event. Assigning a different palette through Palette invalidates each item of
 * the grid's own tool strip. ApplyPalette instead transfers a palette definition into the held
 * palette and repaints the whole grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaPropertyGrid : PropertyGrid, INPaletteProvider
    {
        private NPalette _palette;

        [Browsable(false)]
        public ToolStrip ToolStrip => Controls.OfType<ToolStrip>().First(x => true);

        [Description("Gets/sets the NPalette used to render the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NPalette Palette
        {
            get => _palette;
            set
            {
                // Items are repainted only when a different palette object is assigned; assigning
                // the same one again does nothing.
                if (_palette != value)
                {
                    _palette = value;
                    foreach (ToolStripItem item in ToolStrip.Items)
                        RefreshToolStripItem(item);
                }
            }
        }

        [DefaultValue(PaletteInheritance.PropagateApply)]
        [Description("Gets/sets a value which Palette value will be applied on a higher level Palette change.")]
        public PaletteInheritance PaletteInheritance { get; set; } = PaletteInheritance.PropagateApply;

        public AlroniaPropertyGrid()
        {
            // Runs the Palette setter, so the tool strip items are invalidated once during
            // construction.
            Palette = NControl.DefaultPalette;
        }

        private void RefreshToolStripItem(ToolStripItem item)
        {
            item.Invalidate();
        }

        public void ApplyPalette(NPalette palette)
        {
            if (Palette != palette)
            {
                // Writes into the held palette by reference instead of through the Palette setter,
                // so the setter's per-item refresh does not run here; only the grid is
                // invalidated.
                NPalette.TransferDefinition(palette, ref _palette);
                Invalidate();
            }
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            try
            {
                // A selected object that is null or not IValbeZaDynamicPropertyGridObject throws
                // here and is swallowed, so the base event still fires.
                var value = (IValbeZaDynamicPropertyGridObject) SelectedObject;
                value.OnPropertyValueChanged();
            }
            catch (Exception)
            {
            }

            base.OnPropertyValueChanged(e);
        }
    }
}
