/*
 * An immutable record of one entry-escort signal: the column that raised it, the escort, its
 * direction, bar position, colour, priority and display text. The constructor looks up the
 * signal's time once, from the column's bars. Identity rests on the id together with the column
 * instance, and the hash uses the id alone, so equal signals always hash alike.
 */
using System;
using System.Drawing;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValmeTor.Base;

namespace AnalyzerSignals
{
    internal sealed class AnalyzerEscortSignal : IAnalyzerEscortSignal
    {
        private readonly int id;
        private readonly string text;
        private readonly DateTime signalTime;
        private readonly IAnalyzerEscortColumn column;
        private readonly EntryBase entry;
        private readonly ConditionPriority priority;
        private readonly SignalType signalType;
        private readonly int barIndex;
        private readonly int barCount;
        private readonly Color signalColor;
        public DateTime GetSignalTime() => signalTime;

        public IAnalyzerEscortColumn Column => column;

        public EntryBase GetEntry()
        {
            return entry;
        }

        public ConditionPriority GetPriority() => priority;

        public SignalType GetSignalType() => signalType;

        public int GetBarIndex() => barIndex;

        public int GetBarCount() => barCount;

        public Color GetSignalColor() => signalColor;

        public AnalyzerEscortSignal(
            IAnalyzerEscortColumn column,
            EntryBase entry,
            SignalType signalType,
            int barIndex,
            int barCount,
            int id,
            Color signalColor,
            string text,
            ConditionPriority priority,
            int offset)
        {
            this.column = column;
            this.entry = entry;
            this.signalType = signalType;
            this.barIndex = barIndex;
            this.barCount = barCount;
            this.id = id;
            this.signalColor = signalColor;
            this.text = text;
            this.priority = priority;
            var bars = (column as ColumnBase)?.Bars;
            // Reads the bar at barIndex - offset. For example, barIndex 10, offset 0 and 11 bars
            // give bars[10].Time. If the column is not a ColumnBase, has no bars, or the index
            // falls outside 0..Count-1, the time is DateTime.MinValue.
            signalTime = bars != null && barIndex - offset >= 0 && barIndex - offset < bars.Count ? bars[barIndex - offset].Time : DateTime.MinValue;
        }

        /// <summary>
        /// The text doubles as identity of content: the column compares it with freshly built text
        /// to detect a changed signal.
        /// </summary>
        public override string ToString() => text;

        public override int GetHashCode()
        {
            return id;
        }

        public override bool Equals(object other)
        {
            // Needs both the same id and the same column reference, so signals from two columns
            // that share an id are unequal even though they hash alike.
            return other is AnalyzerEscortSignal signal && signal.id == id && signal.column == column;
        }
    }
}
