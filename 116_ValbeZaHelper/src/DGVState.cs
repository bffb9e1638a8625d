using System;
using System.Collections.Generic;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Saved layout of a data grid view: its columns in display order.
    /// </summary>
    [Serializable]
    public class DGVState
    {
        public List<DGVColumnState> Columns { get; set; } = new List<DGVColumnState>();
    }

    [Serializable]
    public class DGVColumnState
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public int DisplayIndex { get; set; }
        public bool Visible { get; set; }
    }
}
