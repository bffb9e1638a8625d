/*
 * Maps the education section. It holds an enabled attribute and a nested config element read as
 * ValbeZaExternalConfiguration.
 */
namespace ValbeZa.Plugins.Configuration
{
    public class ValbeZaEducationConfiguration
    {
        private bool _enabled;
        
        private ValbeZaExternalConfiguration _config;

        [System.Xml.Serialization.XmlAttribute("enabled")]
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set {
                _enabled = value;
                }
        }

        /// <summary>
        /// Config stays null when the XML has no config element, and Enabled is then false unless
        /// its attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlElement("config")]
        public ValbeZaExternalConfiguration Config 
        {
            get { return _config; }
            set { _config = value; }

        }
     
        public void Validate() {
      
        }
    }
}
