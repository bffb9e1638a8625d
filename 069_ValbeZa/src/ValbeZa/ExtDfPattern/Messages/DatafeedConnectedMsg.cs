/*
 * Reports that the datafeed connected, as type 9 with no body.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public class DatafeedConnectedMsg : EmptyMsg
    {
        public override byte Type => 9;
    }
}
