/*
 * Holds a straight chart line between a start bar and value and an end bar and value, drawn with a
 * System.Drawing Pen and marked selectable or not. No member reads or writes the private fields.
 * Both constructors have empty bodies, each setter discards its value, and each getter returns a
 * constant: true for Selectable, zero for the bar and value properties, null for Pen. Callers see
 * the same values whatever they pass in or assign.
 */
using System;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ValmeTor.Base
{
    public class ChartLine
    {
        private bool _selectable;
        private int _bar;
        private int _endBar;
        private double _value;
        private double _endValue;
        private Pen _pen;

        /// <summary>
        /// Accepts a panel number, a flag named xx, a pen, and start and end coordinates, but
        /// stores none of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartLine(System.Int32 panel, System.Boolean xx, Pen pen, int startBar, double startValue, int tendBar, double endValue)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartLine()
        {

        }

        /// <summary>
        /// Reads always give true, even after false is assigned.
        /// </summary>
        public bool Selectable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
        public int Bar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public int EndBar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }
        public double EndValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public Pen Pen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return null;

            }
        }
    }

}
