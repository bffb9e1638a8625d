/*
 * Holds one cell's display settings for a column: back and fore colour, font, visibility,
 * highlight type and a value array, each read and written through a method pair. The constructor
 * fixes the column and scheduler and stores the value and parameter in _payload and _tag. Row and
 * ColumnIndex read those fields back, so SetPayload and SetTag change what both properties return.
 * Both ToString forms ignore any format and yield the runtime type name.
 */
using System;
using System.Drawing;
using ValbeZa.API;
using ValbeZa.Plugins;
using ResortScheduling;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace Styling
{
    internal sealed class ColumnCellStyle : IFormattable
    {
        /// <summary>
        /// Readonly: set once by the constructor and exposed through Column().
        /// </summary>
        private readonly IColumn _column;
        private Color _backColor;
        private Color _foreColor;
        private ColumnValueHighlightType _highlightType;
        private readonly ResortScheduler _scheduler;
        private object[] _values;
        private bool _isVisible;
        private Font _font;
        private object _tag;
        private object _payload;

        /// <summary>
        /// Returns the stored array itself, not a copy, so changes made through it are seen by this
        /// style.
        /// </summary>
        public Object[] Values()
        {
            return _values;
        }

        /// <summary>
        /// Keeps the caller's array reference, so later edits the caller makes to it show up here.
        /// </summary>
        public void SetValues(Object[] values)
        {
            _values = values;
        }

        public Boolean IsVisible()
        {
            return _isVisible;
        }

        public void SetIsVisible(Boolean isVisible)
        {
            _isVisible = isVisible;
        }

        public Font Font()
        {
            return _font;
        }

        public void SetFont(Font font)
        {
            _font = font;
        }

        public Color BackColor()
        {
            return _backColor;
        }

        public void SetBackColor(Color color)
        {
            _backColor = color;
        }

        public Color ForeColor()
        {
            return _foreColor;
        }

        public void SetForeColor(Color color)
        {
            _foreColor = color;
        }

        public Object Tag()
        {
            return _tag;
        }

        public void SetTag(Object tag)
        {
            _tag = tag;
        }

        public Object Payload()
        {
            return _payload;
        }

        public void SetPayload(Object payload)
        {
            _payload = payload;
        }

        public ColumnValueHighlightType HighlightType()
        {
            return _highlightType;
        }

        public void SetHighlightType(ColumnValueHighlightType highlightType)
        {
            _highlightType = highlightType;
        }

        public IColumn Column()
        {
            return _column;
        }

        /// <summary>
        /// The cell's row: the value the style was made with.
        /// </summary>
        internal Object Row
        {
            // Same field that Payload and SetPayload use.
            get { return _payload; }
        }

        /// <summary>
        /// The cell's column index: the parameter the style was made with.
        /// </summary>
        internal Object ColumnIndex
        {
            // Same field that Tag and SetTag use.
            get { return _tag; }
        }

        /// <summary>
        /// Fields not set here start at their defaults: Color.Empty for both colours, false for
        /// visibility, null for font and values, and the zero value of the highlight type.
        /// </summary>
        public ColumnCellStyle(IColumn column, Object value, Object parameter, ResortScheduler scheduler)
        {
            _column = column;
            _scheduler = scheduler;
            _payload = value;
            _tag = parameter;
        }

        public override String ToString()
        {
            // Yields the full type name, Styling.ColumnCellStyle, for every instance.
            return GetType().ToString();
        }

        public String ToString(String format, IFormatProvider formatProvider)
        {
            // Ignores format and formatProvider, so any format string gives the same text.
            return ToString();
        }

        /// <summary>
        /// Yields true whatever the style's state.
        /// </summary>
        public Boolean IsActive()
        {
            return true;
        }

        /// <summary>
        /// Both min and max are ignored.
        /// </summary>
        public void SetSpan(int min, int max)
        {
        }
    }
}
