using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Backed by a byte and numbered from Bar = 0 in declared order, so insert new styles only at
    /// the end.
    /// </summary>
    public enum OutputSerieDrawStyle : byte 
    {
        Bar = 0,
        Block,
        Cross,
        Dot,
        Hash,
        Line,
        HLine,
        Square,
        TriangleUp,
        TriangleDown,
        TriangleLeft, 
        TriangleRight,
        // Round dots, as the code templater writes them.
        Circles
    }
}
