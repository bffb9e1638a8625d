
/*
 * Names three kinds of source: user code, package or standard.
 */
namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public enum SourceType
    {
        UserCode,
        Package,
        Standard
    }
}
