/*
 * Extends OwnerInfo with a member's role, permission set and an im_friend flag, each mapped to its
 * JSON key by Newtonsoft attributes. A deserialized membership therefore carries the inherited
 * owner fields plus these three.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Memberships
{
	internal class Membership : OwnerInfos.OwnerInfo
	{
		[JsonProperty("role")]
		public MembershipRoles.MembershipRole Role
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
		public MembershipPermissionSets.MembershipPermissions Permissions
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
		/// Plain bool with no default handling, so it is written even when false and reads as false
		/// when the key is absent.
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

		private MembershipRoles.MembershipRole role;

		private MembershipPermissionSets.MembershipPermissions permissions;

		private bool imFriend;
	}
}
