/*
 * Holds a shared string constant that names the https protocol.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices.Impl
{
    public static class ZendaRiaConsts
    {
        public const string Protocol = "https";
    }
}
