/*
 * Chat room preview item whose image lookup yields no image URI.
 */
using System;

namespace BoardPreviews
{
	internal class ChatRoomPreview : PreviewBase.PreviewItemBase
	{
		private readonly PreviewModels.PreviewSource source;

		protected override Uri GetImageUri()
		{
			return null;
		}
	}
}
