/*
 * Holds an image, a link and a tooltip text that a grid cell draws and clicks. It opens the link
 * only when the link is an absolute http or https address.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace ValbeZa.Controls.DataGridViewMultiImageLink
{
    public class ImageButton
    {
        private readonly Image _image;
        private readonly string _url;
        private readonly string _toolTip;

        public Image Image
        {
            get { return _image; }
        }

        public string Url
        {
            get { return _url; }
        }

        public string ToolTip
        {
            get { return _toolTip; }
        }

        public ImageButton(Image image, string url, string toolTip)
        {
            _image = image;
            _url = url;
            _toolTip = toolTip;
        }

        public void PerformClick()
        {
            Uri uri;
            // Anything else, whether empty, relative or using another scheme such as file, returns
            // without starting a process.
            if(!string.IsNullOrEmpty(_url)
               && Uri.TryCreate(_url, UriKind.Absolute, out uri)
               && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                Process.Start(_url);
        }

        public override string ToString()
        {
            // The tooltip also serves as the text form, which ImageButtonsCollection.ToString
            // joins.
            return _toolTip;
        }
    }
}
