using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace ValbeZa.Plugins
{
	/// <summary>
	/// A browser page link that is saved as XML, with its address and name stored as attributes.
	/// </summary>
	[Serializable]
	public sealed class NavigateUrl
	{
		/// <summary>
		/// The address of a blank page.
		/// </summary>
		public const string EmptyPageUrl = "about:blank";

		/// <summary>
		/// Marks the default navigation address.
		/// </summary>
		[XmlIgnore]
		public bool IsDefault { get; set; }

		private string _Url;

		private string _Name;

		private string[] _cachedKeys;

		[XmlAttribute]
		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlAttribute]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavigateUrl()
		{
		}

		/// <summary>
		/// The name defaults to an empty string, so a link made from an address alone has no
		/// display name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavigateUrl(string url, string name = "")
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return null;
		}

		/// <summary>
		/// Equals and GetHashCode are overridden as a pair to keep links consistent in dictionaries
		/// and sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return 0;
		}
	}
}
