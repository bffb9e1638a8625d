/*
 * Three logical joins between conditions: And, Or and Xor.
 */
namespace ValbeZa.API.ScanningEscort
{
    public enum ScanCondition
    {
        And,
        Or,
        Xor
    }
}
