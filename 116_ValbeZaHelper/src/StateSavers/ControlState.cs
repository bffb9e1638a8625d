/*
 * Holds an XML-serializable snapshot of a control as a tree: each node has a name and full type
 * name as attributes, a list of name/value property pairs, and child nodes of the same type in
 * SubControls.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ValbeZa.Helper.StateSavers
{
	[Serializable]
	public sealed class ControlState : ControlStateBase
	{
		#region Public Properties.

		[XmlAttribute]
		public string Name
		{
			get;
			set;
		}

		[XmlAttribute]
		public string FullTypeName
		{
			get;
			set;
		}

		[XmlArray]
		public List<Property> Properties
		{
			get;
			set;
		}

		[XmlArray]
		public List<ControlState> SubControls
		{
			get;
			set;
		}

		#endregion
        
		/// <summary>
		/// Ctor.
		/// </summary>
		public ControlState()
		{
		}
                
		public class Property
		{
			#region Properties.

			[XmlAttribute]
			public string Name
			{
				get;
				set;
			}

			[XmlAttribute]
			public string Value
			{
				get;
				set;
			}

			#endregion

			/// <summary>
			/// XmlSerializer needs this parameterless constructor to create instances while
			/// reading.
			/// </summary>
			public Property()
			{               
			}

			public Property(string name, string value)
			{
				Name = name;
				Value = value;
			}
		}
	}
}
