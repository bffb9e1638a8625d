/*
 * Severity levels valued 0 to 5 in declaration order; None is the default.
 */
namespace ValbeZa.Dukascopy
{
    enum JForexLogLevel
    {
        None,
        Debug,
        Info,
        Warning,
        Error,
        Fatal
    }
}
