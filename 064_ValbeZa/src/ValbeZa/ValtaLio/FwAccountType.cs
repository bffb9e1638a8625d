/*
 * Defines the two account kinds, Live and Demo.
 */
namespace ValbeZa.ValtaLio
{
    enum FwAccountType
    {
        /// <summary>
        /// Demo's name is the default account type used when connecting.
        /// </summary>
        Live, Demo
    }
}
