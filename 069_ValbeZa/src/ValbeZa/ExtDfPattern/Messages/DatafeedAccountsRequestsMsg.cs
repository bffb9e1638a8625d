/*
 * Asks for the account list, as type 20 with no body.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    public class DatafeedAccountsRequestsMsg : EmptyMsg
    {
        public override byte Type => 20;
    }
}
