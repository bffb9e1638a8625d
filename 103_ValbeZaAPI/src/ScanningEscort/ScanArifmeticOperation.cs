using System.Runtime.Versioning;

namespace ValbeZa.API.ScanningEscort
{
    public enum ScanArifmeticOperation
    {
        /// <summary>
        /// Plus through Mod are numbered 0 to 4 in declared order.
        /// </summary>
        Plus,
        Minus,
        Multiple,
        Div,
        Mod,
        /// <summary>
        /// Joins the lexems of two rules of one condition plot (the condition wizard's New Bar, Valid Bars and
        /// Min. Duration rows).
        /// </summary>
        Group,
        /// <summary>
        /// No operation: a simple calculation without one gives its left operand.
        /// </summary>
        None
    }
}
