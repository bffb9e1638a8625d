/*
 * Holds the signed-in account's profile as Newtonsoft.Json reads or writes it, with each property
 * bound to a fixed lowercase JSON key. It inherits a profile base and is exposed through two
 * profile interfaces, so callers can use it as either one.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
namespace MyProfiles
{
	internal class MyProfile : ProfileBases.ProfileBase, ValbeZa.Plugins.ZendaRia.Models.IZendaRiaMyProfile, ValbeZa.Plugins.ZendaRia.Models.IZendaRiaProfile
	{
		[JsonProperty("email")]
		public string Email
		{
			// NoInlining stops the JIT from inlining this accessor, and every accessor in this
			// class carries the same attribute.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("locale")]
		public string Locale
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("timezone")]
		public string Timezone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// The JSON key is worded differently from the property name, so renaming only one side
		/// breaks the binding.
		/// </summary>
		[JsonProperty("can_post_public_signals")]
		public bool IsShareToPublicAllowed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("firstname")]
		public string FirstName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("lastname")]
		public string LastName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("country")]
		public string Country
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("city")]
		public string City
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("address")]
		public string Address
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		[JsonProperty("zip")]
		public string Zip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
		/// <summary>
		/// The public parameterless constructor lets Json.NET create the object before it fills in
		/// the properties by key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MyProfile()
		{
		}
	}
}
