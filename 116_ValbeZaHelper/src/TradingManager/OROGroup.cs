/*
 * A sealed order group that adds nothing to OrdersGroup; each of its three constructors, the copy
 * one included, passes straight to the base.
 */
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class OROGroup : OrdersGroup, IOROGroup
    {
        #region Constructors
        public OROGroup() : base() { }
        public OROGroup(int id) : base(id) { }
        public OROGroup(OROGroup oroGroup) : base(oroGroup) { }
        #endregion //Constructors
        
    }
}
