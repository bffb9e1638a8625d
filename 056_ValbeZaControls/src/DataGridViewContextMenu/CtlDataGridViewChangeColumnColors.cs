/*
 * Hosts a property grid that edits the back color of each visible column of a grid and writes
 * every edit straight to the columns. The constructor keys visible columns by header text, takes a
 * sorted snapshot of their colors as ColoredColumnState objects and hands those to the property
 * grid; after each edit the handler copies all snapshot colors back through the same keys and sets
 * ColorChanged when any column actually changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;
using ValbeZa.Helper.Reflection;
using System.ComponentModel;

namespace ValbeZa.Controls.DataGridViewContextMenu
{
    public class CtlDataGridViewChangeColumnColors : AlroniaBaseUserControl
    {
        /// <summary>
        /// Visible columns by header text; ToDictionary throws if two visible columns share a
        /// header text.
        /// </summary>
        private readonly Dictionary<string, DataGridViewColumn> dictColumns;
        private readonly DataGridView grid;
        private readonly ColoredColumnState[] columnStates;
        /// <summary>
        /// Set once any edit changes a column's color and never reset afterwards.
        /// </summary>
        private bool colorChanged;

        public bool ColorChanged
        {
            get { return colorChanged; }
            private set { colorChanged = value; }
        }
        
        public CtlDataGridViewChangeColumnColors(DataGridView grid)
        {
            this.grid = grid;

            this.dictColumns = grid.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).ToDictionary(n => n.HeaderText);

            // The array is built once; the property grid edits these objects, not the columns.
            this.columnStates = CloneColumnStates().ToArray();

            var propGrid = new Nevron.UI.WinForm.Controls.NPropertyGrid
            {
                Categorized = true,
                Dock = DockStyle.Fill,
                HelpBarHeight = 50,
                HelpBarVisible = false,
                SelectedObjects = this.columnStates,
            };

            propGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propGrid_PropertyValueChanged);

            this.Controls.Add(propGrid);
        }

        private IList<ColoredColumnState> CloneColumnStates()
        {
            // Sorted by name so the property grid lists the columns in name order; the Visible
            // check repeats the filter used to build dictColumns.
            return this.dictColumns.Where(column => column.Value.Visible).Select(n => new ColoredColumnState(n.Key, n.Value.DefaultCellStyle.BackColor)).OrderBy(n => n.DisplayName).ToList();
        }

        /// <summary>
        /// Each edited state's display name is used as the dictionary key, so it must match a column
        /// header text.
        /// </summary>
        private void propGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            foreach (var state in this.columnStates)
            {
                var column = this.dictColumns[state.DisplayName];
                // Example: a column is White and its state now holds Red, so ColorChanged becomes
                // true; states left unchanged write back their own color with no effect.
                if (column.DefaultCellStyle.BackColor != state.Color)
                    this.ColorChanged = true;

                column.DefaultCellStyle.BackColor = state.Color;
            }
        }
    }

    [TypeConverter(typeof(ComplexClassConverter))]
    public class ColoredColumnState : IEquatable<ColoredColumnState>
    {
        private readonly string name;
        private Color color;

        /// <summary>
        /// The Browsable flags hide DisplayName and show Color in the property grid.
        /// </summary>
        [Browsable(false)]
        public string DisplayName
        {
            get
            {
                return this.name;
            }
        }

        [Browsable(true)]
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        public ColoredColumnState(string name, Color color)
        {
            this.name = name;
            this.Color = color;
        }

        /// <summary>
        /// Equal when both name and color match; a null argument is never equal.
        /// </summary>
        public bool Equals(ColoredColumnState other)
        {
            return other != null && this.color == other.color && this.name == other.name;
        }
    }
}
