/*
 * Drawing kinds: text, a line, and up and down arrows.
 */
using System.Runtime.Versioning;

namespace ValbeZa.API
{
    internal enum DrawObjectType
    {
        Text,
        Line,
        // Arrow Types
        ArrowUp,
        ArrowDown,
    }
}
