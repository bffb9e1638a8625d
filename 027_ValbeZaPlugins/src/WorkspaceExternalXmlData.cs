/*
 * Holds a named block of XML text together with the name of the file it lives in outside the
 * workspace. Only ExternalFileName is an XML attribute; Name and Data are ignored, so a serialized
 * workspace carries just the file reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace ValbeZa.Plugins
{
	[Serializable]
	public class WorkspaceExternalXmlData : ICloneable<WorkspaceExternalXmlData>, ICloneable
	{
		private string _name;

		private string _xmlData;

		private string _externalFileName;

		/// <summary>
		/// Kept out of the XML, so it must be set again after loading.
		/// </summary>
		[XmlIgnore]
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

		[XmlIgnore]
		public string Data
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

		/// <summary>
		/// Written as an attribute; this is the only member of the type that appears in the
		/// workspace XML.
		/// </summary>
		[XmlAttribute]
		public string ExternalFileName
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
		public virtual WorkspaceExternalXmlData Clone()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		object ICloneable.Clone()
		{
			return null;
		}
	}
}
