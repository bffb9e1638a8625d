using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;
using ValbeZa.Plugins.Json;
using INotifyPropertyChanged = System.ComponentModel.INotifyPropertyChanged;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace App.Documents
{
    /// <summary>
    /// This model contains a document's name and data.
    /// </summary>
    internal sealed class DocumentInfo : JsonModelBase 
    {
        #region Properties

        /// <summary>
        /// Gets or sets the document's name.
        /// </summary>
        /// <value>
        /// The document's name.
        /// </value>
        [JsonProperty("name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// Gets or sets the document data associated with this model.
        /// </summary>
        /// <value>
        /// The document data or <c>null</c> if it was not provided.
        /// </value>
        [JsonIgnore]
        public DocumentData Document
        {
            // JsonIgnore keeps this object out of the JSON, so the serializer never reads or
            // writes it.
            get => _document;
            set => _document = value;
        }

        /// <summary>
        /// This getter always returns null, so serializing this model writes "document" as null.
        /// </summary>
        [JsonProperty("document")]
        public string DocumentText
        {
            get => null;
            set { }
        }

        #endregion
        /// <summary>
        /// Backing fields for Name and Document.
        /// </summary>
        private string _name;
        private DocumentData _document;
    }
}
