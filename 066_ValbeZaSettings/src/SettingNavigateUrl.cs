/*
 * Stores a NavigateUrl's address and name as XML attributes for settings serialization. The
 * constructor copies these values from a NavigateUrl, and ToNavigationUrl builds a NavigateUrl
 * from them again.
 */
namespace ValbeZa.Settings
{
    using System;
    using System.Xml.Serialization;
    using ValbeZa.Plugins;

    [Serializable]
    public class SettingNavigateUrl
    {
        private string url;
        private string name;

        public SettingNavigateUrl()
        {
        }

        /// <summary>
        /// Reading url.Url throws a NullReferenceException if url is null.
        /// </summary>
        public SettingNavigateUrl(NavigateUrl url)
        {
            Url = url.Url;
            Name = url.Name;
        }

        [XmlAttribute]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Returns a new NavigateUrl on every call, built from the current field values.
        /// </summary>
        public NavigateUrl ToNavigationUrl()
        {
            NavigateUrl navigationUrl = new NavigateUrl(url, name);
            return navigationUrl;
        }
    }
}
