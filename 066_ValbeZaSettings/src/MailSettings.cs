/*
 * Holds outgoing mail settings as XML attributes for settings serialization: server, port, SSL
 * flag, login, password and default sender address. Each property only reads and writes its
 * backing field.
 */
namespace ValbeZa.Settings
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class MailSettings
    {
        private string server;
        /// <summary>
        /// Stays 0 when it is never set or when the XML has no Port attribute; nothing here
        /// supplies a default port.
        /// </summary>
        private int port;
        /// <summary>
        /// Starts as true, so both a new instance and one deserialized from XML without a UserSSL
        /// attribute use SSL.
        /// </summary>
        private bool userSSL = true;
        private string login;
        private string password;
        private string defaultFromAddress;

        [XmlAttribute]
        public string Server
        {
            get { return this.server; }
            set { this.server = value; }
        }

        [XmlAttribute]
        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        [XmlAttribute]
        public bool UserSSL
        {
            get { return this.userSSL; }
            set { this.userSSL = value; }
        }

        [XmlAttribute]
        public string Login
        {
            get { return this.login; }
            set { this.login = value; }
        }

        [XmlAttribute]
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        [XmlAttribute]
        public string DefaultFromAddress
        {
            get { return this.defaultFromAddress; }
            set { this.defaultFromAddress = value; }
        }
    }
}
