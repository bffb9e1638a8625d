/*
 * Declares a column type for a scan, overriding the column base's hooks for calculation, bar
 * requirements, initialization, alerts, the editor, cloning, value formatting, captions and
 * disposal. In the code as shown, every getter returns null, zero, None or true, and every hook
 * and setter has an empty body, so the column keeps no state of its own.
 */
namespace ValbeZa.API
{
	#region Usings

	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Windows.Forms;

	using ValbeZa.Helper;
	using ValbeZa.Plugins;
	using ValbeZa.Plugins.Attributes;

	#endregion

	public sealed class ScanColumn : ColumnBase
	{
		#region Properties

		/// <summary>
		/// Read-only in the property grid and skipped by both the XML serializer and auto-cloning.
		/// The getter returns null and the setter discards the value.
		/// </summary>
		[CategoryGeneral]
		[XmlIgnore]
		[ReadOnly(true)]
		[Clonable(AllowAutoClone = false)]
		public string ScanName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public ScanBase Scan
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The scan is written under the XML element "Scan" through this property, while Scan is
		/// ignored. A null getter value means the serializer emits no "Scan" element.
		/// </summary>
		[Browsable(false)]
		[XmlElement("Scan")]
		public ScanBase XmlScan
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Hidden and not serialized. Reads always give 0 and writes are dropped.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override int Decimals
		{
			get { return 0; }
			set { }
		}

		public override string DisplayName
		{
			get
			{
				return null;
			}
		}

		public override string UniqueName
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region Methods
		protected override void OnCalculate()
		{	
		}

		protected override void OnBarsRequirements()
		{
		}

		protected override void OnInit()
		{
		}

		protected override void OnAlert(IAlert alert)
		{
		}

		/// <summary>
		/// Reports that an editor exists, though ShowEditorCore below has an empty body.
		/// </summary>
		public override bool IsEditorAvailable
		{
			get { return true; }
		}

		protected override void ShowEditorCore(IWin32Window parent)
		{
		}

		public override object Clone()
		{
			return null;
		}

		public override string FormatValue(double value)
		{
			return null;
		}

		protected internal override void GenerateDefaultCaption(Type type = null)
		{
		}

		public override ColumnValueHighlightType HighlightType
		{
			get
			{
				return ColumnValueHighlightType.None;
			}
		}

		public override string ToString()
		{
			return null;
		}

		public override void Dispose()
		{
		}
		#endregion
	}
}
