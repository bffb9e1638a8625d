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
				return _Url;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_Url = value;
			}
		}

		[XmlAttribute]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_Name = value;
			}
		}

		/// <summary>
		/// The address as it was given.
		/// </summary>
		[XmlIgnore]
		public string OriginalUrl => _Url;

		/// <summary>
		/// The plug-in whose view the address shows (empty for a plain web page).
		/// </summary>
		[XmlIgnore]
		public Guid OwnerPluginId { get; set; }

		/// <summary>
		/// Where the address opens.
		/// </summary>
		[XmlIgnore]
		public LinkBrowser Browser { get; set; }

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
			_Url = url;
			_Name = name;
		}

		public NavigateUrl(string url, Guid ownerPluginId, LinkBrowser browser = null)
			: this(url)
		{
			OwnerPluginId = ownerPluginId;
			Browser = browser ?? new LinkBrowser();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return string.IsNullOrEmpty(_Name) ? _Url : _Name;
		}

		/// <summary>
		/// Equals and GetHashCode are overridden as a pair to keep links consistent in dictionaries
		/// and sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			var other = obj as NavigateUrl;
			return other != null && string.Equals(_Url, other._Url, StringComparison.OrdinalIgnoreCase);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return _Url == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_Url);
		}
	}

	/// <summary>
	/// Where a link opens: in the program's own web tab, or, when External is set, in the system's browser.
	/// </summary>
	[Serializable]
	public sealed class LinkBrowser
	{
		public bool External { get; set; }
	}
}
