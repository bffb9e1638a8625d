/*
 * Named pane layouts for a splitter, from Empty (0) and One through double, triple and four-pane
 * arrangements, numbered 0 to 12.
 */
namespace ValbeZa.Controls.Splitter
{
    public enum SplitTypes
    {
        Empty = 0,
        One = 1,
        DoubleHorizotal = 2,
        DoubleVertical = 3,
        TripleHorizontal = 4,
        TripleVerticaL = 5,
        TripleRight = 6,
        TripleLeft = 7,
        FourHorizontal = 8,
        FourAllHorizontal = 9,
        FourAllVerctical = 10,
        TripleTop = 11,
        TripleBottom = 12,
    }
}
