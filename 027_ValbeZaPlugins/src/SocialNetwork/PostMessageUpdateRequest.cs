/*
 * An obsolete request model for a social network message update that holds a settable collection
 * of social channels. The Obsolete attribute makes the compiler warn at each use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.SocialNetwork
{
	[Obsolete]
	public class PostMessageUpdateRequest
	{
		private ICollection<ISocialChannel> channels;

		public ICollection<ISocialChannel> Channels
		{
        	[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
        	[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PostMessageUpdateRequest()
		{	
		}
	}
}
