/*
 * Base class for content shared as a document. Each instance gets a random unique id and a
 * revision number, and subclasses get property-change notification. It supplies JSON serialization
 * and an XML serializer that subclasses may use or override, while each subclass must give its
 * mime type and a name.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using Newtonsoft.Json;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public abstract class SharedContentBase : ISharedContent, IDocument, INotifyPropertyChanged
    {
        #region Variables

        private string _Unique;
        private int revisionVersion;

        #endregion

        #region Properties

        [JsonProperty("unique")]
        public string Unique
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._Unique;
            // Neither this setter nor RevisionVersion's raises PropertyChanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._Unique = value;
        }

        [JsonProperty("revisionVersion")]
        public int RevisionVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.revisionVersion;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this.revisionVersion = value;
        }

        public abstract ZendaRiaMimeType MimeType { get; }
        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SharedContentBase()
        {
            // A new GUID in N format, 32 hex digits without hyphens, so each instance starts with
            // its own id; deserialization can later overwrite it through the setter.
            Unique = System.Guid.NewGuid().ToString("N");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The null-conditional call reads the handler once, so with no subscribers nothing
            // happens; CallerMemberName fills in the calling property's name when none is passed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract string GetName();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] Serialize(ICore core)
        {
            // The content as JSON (UTF-8), under the names its JsonProperty attributes give.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetDescriptionOfChanges(ICore core, ISharedContent content)
        {
            // Returns null unless a subclass overrides it.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlSerializer GetSerializer(ICore core)
        {
            // Built for the runtime type, so a subclass's own members are part of the XML form.
            return BaseWorkspaceItemState.CreateSerializer(GetType());
        }
        #endregion
    }
}
