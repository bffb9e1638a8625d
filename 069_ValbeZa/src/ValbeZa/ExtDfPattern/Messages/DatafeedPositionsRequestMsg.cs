/*
 * Asks for the open positions, as type 23 with no body.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public class DatafeedPositionsRequestMsg : EmptyMsg
    {
        public override byte Type => 23;
    }
}
