/*
 * Maps an XML element with repeated "list" children to a collection of named broker instrument
 * lists. Validate on the collection passes the call to each entry and does nothing when Lists is
 * null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class ValbeZaBrokerInstrumentListsConfiguration
	{
		private List<ValbeZaBrokerInstrumentListConfiguration> _lists;

		/// <summary>
		/// XmlElement on a list makes each "list" element a direct child of the parent, with no
		/// wrapping element.
		/// </summary>
		[XmlElement("list")]
		public List<ValbeZaBrokerInstrumentListConfiguration> Lists
		{
			get{ return _lists; }
			set { _lists = value; }
		}

        /// <summary>
        /// Validates this instance.
        /// </summary>
	    public void Validate()
	    {
	        // This guard covers a null list, such as one assigned through the setter.
	        if (this.Lists != null)
	            this.Lists.ForEach(d => d.Validate());
	    }
	}

    public sealed class ValbeZaBrokerInstrumentListConfiguration
    {
        private string _name;

        [XmlAttribute("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary>
        /// Validates this instance.
        /// </summary>
        public void Validate()
        {
                        
        }
    }
}
