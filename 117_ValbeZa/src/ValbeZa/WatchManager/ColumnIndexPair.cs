namespace ValbeZa.WatchManager
{
    /// <summary>
    /// A grid column index with the column information shown at it.
    /// </summary>
    internal sealed class ColumnIndexPair<TIndex, TInfo>
    {
        public readonly TIndex Index;
        public readonly TInfo Info;

        public ColumnIndexPair(TIndex index, TInfo info)
        {
            Index = index;
            Info = info;
        }
    }
}
