/*
 * Declares a social network post type that adds an image property.
 */
namespace ValbeZa.Plugins
{
	using System.Drawing;



	public class SnPostWithImage : SocialNetworkPost
	{
		private Image image;

		public Image Image
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public SnPostWithImage()
		{
		}
	}
}
