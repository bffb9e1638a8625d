using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// Paramters for the Rithmic Engine
    /// </summary>
    public class REngineConfig
    {

        /// <summary>
        /// specifies the AdminConnectionPoint
        /// AdminConnectionPoint is used for inter process communication between different rapi processes.
        /// If your Rithmic Application Developer will be running more than one rapi application they 
        /// would need to provide this unique value for each such application for the Admin communication layer of Rapi. 
        /// </summary>
        public string AdminConnectionPoint { get; set; }

        /// <summary>
        /// Specifies the DomainServerAddress.
        /// The Domain Server is a component of the Rithmic Order Routing System comprised of multiple redundancies.
        /// If the primary Domain Server of the Rithmic infrastructure fails then the Domain Server listed in this field 
        /// will take over automatically.
        /// </summary>
        public string DomainServerAddress { get; set; }

        /// <summary>
        /// Specifies the domain name of the domain that the Rapi Instance will connect to.
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// The License Server is the component of Rithmic Order Routing System that authenticates and authorizes users to use the system.
        /// When a rapi application connects to this server and provide the user name and password it will receive information about
        /// the Locations it can use, the connection point to use for different plants and which underliynig Rithmic Systems Gateways it can use. 
        /// </summary>
        public string LicenseServerAddress { get; set; }

        /// <summary>
        /// The List Broker Server is used for price and trade reporting bring sent from the exchanges. 
        /// It will be sent to all connected rapi instances.
        /// Your OnLocBroadcast callback will need to provide some hadling for the Messages sent from here.  
        /// </summary>
        public string LocBrokerAddress { get; set; }

        /// <summary>
        /// Specifies the address to send rapi logging information to. Usuaally this is the same as the admin connection point.
        /// </summary>
        public string LoggerAddress { get; set; }



    }
}
