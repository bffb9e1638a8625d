/*
 * Holds an ordered list of image buttons and shows it in a grid cell or in a user control. The
 * control lays out each button's image as a picture in a flow panel. It rebuilds its pictures
 * whenever Value is assigned and again when it loads, so a collection can be set before or after
 * the control is shown.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Controls.DataGridViewMultiImageLink
{
    public class CtlMultiButtons : UserControl
    {
        private ImageButtonsCollection _value;
        private FlowLayoutPanel _panel;

        public ImageButtonsCollection Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Rebuilds at once; setting null leaves the panel empty.
                LayData();
            }
        }

        public CtlMultiButtons()
        {
            _panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            Controls.Add(_panel);

            Load += (sender, e) => LayData();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void LayData()
        {
            // Clearing first keeps repeated calls, from both the setter and Load, from stacking
            // duplicate pictures.
            _panel.Controls.Clear();
            if (_value == null)
                return;

            foreach (var button in _value.Buttons)
            {
                // Skips image-less buttons, just as the grid cell does.
                if (button.Image == null)
                    continue;

                _panel.Controls.Add(new PictureBox
                {
                    Image = button.Image,
                    SizeMode = PictureBoxSizeMode.AutoSize
                });
            }
        }
    }

    public class ImageButtonsCollection
    {
        private readonly List<ImageButton> _buttons;

        /// <summary>
        /// A single shared instance, also used as the grid's default new-row value, so anything
        /// added to it is seen by every holder.
        /// </summary>
        public static readonly ImageButtonsCollection Empty = new ImageButtonsCollection(System.Linq.Enumerable.Empty<ImageButton>());

        public IEnumerable<ImageButton> Buttons
        {
            get { return _buttons; }
        }

        public ImageButtonsCollection(IEnumerable<ImageButton> collection)
        {
            // Buttons are copied into a private list in order, duplicates included, so later
            // changes to the source sequence don't reach it.
            _buttons = new List<ImageButton>();

            Add(collection);
        }

        public void Add(IEnumerable<ImageButton> collection)
        {
            foreach (var button in collection)
            {
                _buttons.Add(button);
            }
        }

        public override string ToString()
        {
            var builder = new System.Text.StringBuilder(2048);
            foreach (var button in Buttons)
            {
                // Appends each button's tooltip followed by a space, so tooltips "A" and "B" give
                // "A B ".
                builder.Append(button);
                builder.Append(" ");
            }

            return builder.ToString();
        }
    }
}
