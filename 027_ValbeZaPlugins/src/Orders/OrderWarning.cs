/*
 * Describes a warning tied to an order. One constructor gives it a target, a background color and
 * a text, and the other gives it a name and a tag. It also has a writable DateTime string, and its
 * color can be read and written as an HTML color string. Two warnings are equal when target, color
 * and text match; name, tag and date take no part, and the hash uses the same three values.
 */
using System.Drawing;

namespace ValbeZa.Plugins.Orders
{
    public class OrderWarning
    {
        private readonly OrderWarningTarget _target;
        private Color _backColor;
        private readonly string _html;

        public OrderWarningTarget Target { get { return _target; } }

        public Color BackColor
        {
            get { return _backColor; }
            private set { _backColor = value; }
        }

        public string Text
        {
            get { return _html; }
        }

        public string BackColorHtml
        {
            // Color.Empty, the state left by a failed parse, reads back as null rather than as a
            // string.
            get { return _backColor.IsEmpty ? null : _backColor.ToWebString(); }
            set
            {
                Color result;
                // A string that TryParseColor rejects sets the color to Empty instead of keeping
                // the previous color.
                _backColor = value.TryParseColor(out result) ? result : Color.Empty;
            }
        }

        /// <summary>
        /// A named value kept among an order's warnings; it shows nowhere.
        /// </summary>
        public string Name { get; }

        public object Tag { get; set; }

        /// <summary>
        /// When the warning was written to the account's warnings file.
        /// </summary>
        public string DateTime { get; set; }

        /// <summary>
        /// Target, color and text keep their defaults here, so warnings made this way compare equal
        /// to each other whatever their names or tags.
        /// </summary>
        public OrderWarning(string name, object tag)
        {
            Name = name;
            Tag = tag;
        }

        public OrderWarning(OrderWarningTarget target, Color color, string text)
        {
            _target = target;
            BackColor = color;
            _html = text;
        }

        public override bool Equals(object obj)
        {
            var warning = obj as OrderWarning;
            if (warning == null) return false;

            // Color equality in System.Drawing also compares the known-color name, so a named
            // color and an ARGB color with the same components are unequal.
            return warning.Target == Target &&
                   warning.BackColor == BackColor &&
                   Text == warning.Text;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var result = 1750003;
                result = 17 * result + (int)Target;
                result = 17 * result + BackColor.GetHashCode();
                result = 17 * result + (Text == null ? 0 : Text.GetHashCode());
                return result;
            }
        }

        public override string ToString()
        {
            return string.Format("OrderWarning for {0}. BackColor: {1},  Text: {2}", Target, BackColor, Text);
        }
    }
}
