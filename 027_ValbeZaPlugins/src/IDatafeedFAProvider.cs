using System.Collections.Generic;


namespace ValbeZa.Plugins
{
    ///<summary>
    /// The IDatafeedFAProvider provides the Possibilty to work with FA-Accounts
    ///</summary>
    public interface IDatafeedFAProvider : IDatafeedOrders
    {
        ///<summary>
        ///The Interface property returns true if the connected account is a Sub-Account of a FA-Master account
        /// otherwise it returns false 
        /// The value will be set during Connect Process by calling <see cref="IDatafeed.Connect"/> and availabe after it is completed successful 
        ///</summary>
        bool IsFAAccount { get; }

        ///<summary>
        ///The Interface property returns a List with Masteraccount Name and Invasting Profile Names, which assigned to the connected master account
        /// The value will be set during Connect Process by calling <see cref="IDatafeed.Connect"/> and availabe after it is completed successful 
        ///</summary>
        IEnumerable<string> FAProfiles { get;}
    }
}
