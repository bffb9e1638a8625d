/*
 * Holds a file name, a content stream and a ZendaRia MIME type for an upload, through paired get
 * and set methods that do no checks.
 */
using System.IO;
using ValbeZa.Plugins.ZendaRia.MimeTypes;

namespace MediaUploads
{
    internal class MediaUpload
    {
        private string _fileName;
        private Stream _content;
        private ZendaRiaMimeType _mimeType;

        public string GetFileName()
        {
            return _fileName;
        }

        public void SetFileName(string value)
        {
            _fileName = value;
        }

        public Stream GetContent()
        {
            return _content;
        }

        /// <summary>
        /// Keeps the caller's Stream reference as given, and nothing here opens, rewinds or
        /// disposes it, so its owner must keep it usable.
        /// </summary>
        public void SetContent(Stream value)
        {
            _content = value;
        }

        public ZendaRiaMimeType GetMimeType()
        {
            return _mimeType;
        }

        public void SetMimeType(ZendaRiaMimeType value)
        {
            _mimeType = value;
        }
    }
}
