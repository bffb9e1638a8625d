/*
 * Extends SocialNetworkPost with an image and an ISocialChannel, each kept in a private field that
 * plain get and set methods read and replace.
 */
using ValbeZa.Plugins;
using System.Drawing;

namespace Results
{
    class ImageSocialPost : SocialNetworkPost
    {
        private Image image;
        private ISocialChannel channel;

        public Image GetImage() => image;
        public void SetImage(Image value) => image = value;
        public ISocialChannel GetChannel() => channel;
        public void SetChannel(ISocialChannel value) => channel = value;
    }
}
