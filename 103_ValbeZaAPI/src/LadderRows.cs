/*
 * Models a depth ladder as a list of rows, each pairing a price, a volume and a market-maker
 * identifier, and exposes the rows through the IATCollection interface with a count, an indexer,
 * lookup and enumeration. Level-2 updates come in through MarketDepthUpdate as a Level2Args. The
 * private UpdatePosition and ReplaceAt members take that same argument type, together with a row
 * index or a row.
 */
using System.Collections;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    public class LadderRow
    {
        public string MarketMaker;
        /// <summary>
        /// Price is a double and Volume a long here, while Level2Args carries price as a double and
        /// volume as an int.
        /// </summary>
        public double Price;
        public long Volume;

        public LadderRow(double price, long volume, string marketMaker)
        {
        }

        public LadderRow()
        {
        }
    }

    public class LadderRows : IATCollection<LadderRow>
    {
        private readonly List<LadderRow> _ladderRows;
        private bool _fillOnStart;
        private bool _filled;

        public bool FillOnStart
        {
            get { return true; }
            set { }
        }

        public bool Contains(LadderRow item)
        {
            return true;
        }

        public int IndexOf(LadderRow item)
        {
            return 0;
        }

        public int Count { get; }

        public LadderRow this[int index]
        {
            get { return null; }
        }

        public IEnumerator<LadderRow> GetEnumerator()
        {
            return default(IEnumerator<LadderRow>);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }

        public void MarketDepthUpdate(Level2Args e)
        {
        }

        private void UpdatePosition(Level2Args args, int index)
        {
        }

        private void ReplaceAt(LadderRow row, Level2Args args)
        {
        }
    }
}
