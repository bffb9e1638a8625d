using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Memberships
{
	/// <summary>
	/// Extends the owner type with this member's role, permissions and friendship flag for one
	/// group or node.
	/// </summary>
	internal class Membership : sKtaIkUVGsQVmtwsdty.hSArkGUk3u2As4ltCPv
	{
		/// <summary>
		/// Role values are turned into text by StringExtensions.ToMarkup, so renaming an enum
		/// member or its EnumMember value changes that text.
		/// </summary>
		[JsonProperty("role")]
		public y0ScClXwDkYgOEyCboA.fMTIp8X6y4nlBk5qASJ Role
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return role;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				role = value;
			}
		}

		[JsonProperty("permissions")]
		public yAFZGmjo4WCxfCQiLHa.Pjo1WRjQ34KSt1NfSIw Permissions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return permissions;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				permissions = value;
			}
		}

		/// <summary>
		/// Reports whether the current user is a friend of this member. Absent in JSON means false.
		/// </summary>
		[JsonProperty("im_friend")]
		public bool ImFriend
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imFriend;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imFriend = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Membership()
		{
		}

		private y0ScClXwDkYgOEyCboA.fMTIp8X6y4nlBk5qASJ role;

		private yAFZGmjo4WCxfCQiLHa.Pjo1WRjQ34KSt1NfSIw permissions;

		private bool imFriend;
	}
}
