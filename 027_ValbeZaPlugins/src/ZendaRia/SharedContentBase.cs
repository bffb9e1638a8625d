/*
 * Base for shareable content. Each instance gets a new 32-hex-digit id without hyphens and
 * serializes as UTF-8 JSON by default. It can also supply an XML serializer for its concrete type.
 */
using System.Text;
using System.Xml.Serialization;

using Newtonsoft.Json;

using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.Plugins.ZendaRia.MimeTypes;

namespace ValbeZa.Plugins.ZendaRia
{
    public abstract class SharedContentBase : ISharedContent
    {
        protected SharedContentBase()
        {
            Unique = System.Guid.NewGuid().ToString("N");
        }

        [JsonProperty("unique")]
        public string Unique { get; set; }

        #region ISharedContent

        public abstract ZendaRiaMimeType MimeType { get; }

        public virtual byte[] Serialize(ICore core)
        {
            // This serializes the runtime type, so subclass properties are included.
            var content = JsonConvert.SerializeObject(this);
            return Encoding.UTF8.GetBytes(content);
        }

        #endregion

        public abstract string GetName();

        public XmlSerializer GetSerializer(ICore core)
        {
            // GetType gives the concrete subclass, which SharedDataBase.GetContent passes as the
            // fallback serializer when the default read fails.
            return BaseWorkspaceItemState.CreateSerializer(GetType());
        }
    }
}
