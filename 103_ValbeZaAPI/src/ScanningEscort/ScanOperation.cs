/*
 * Six comparison operators, numbered from Great (0) to LessEqual (5).
 */
using System.Runtime.Versioning;

namespace ValbeZa.API.ScanningEscort
{
    public enum ScanOperation
    {
        Great,
        GreatEqual,
        Equal,
        NotEqual,
        Less,
        LessEqual
    }
}
