/*
 * Declares an indicator counterpart to the scan column, with the same ScanName, Scan and XmlScan
 * trio, where only XmlScan reaches the XML. ScanName also has a type converter for the property
 * grid, and a static color check is provided. The remaining members override the indicator base's
 * lifecycle, alert, editor, marker-formatting, cloning and disposal hooks.
 */
namespace ValbeZa.API
{
	#region Usings

	using ValbeZa.Helper;
	using ValbeZa.Plugins;
	using ValbeZa.Plugins.Attributes;

	using Nevron.Chart;

	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	#endregion

	public sealed class ScanIndicator : IndicatorBase
	{
		#region Properties

		[CategoryGeneral]
		[ReadOnly(true)]
		[XmlIgnore]
		[Clonable(AllowAutoClone = false)]
		[TypeConverter(typeof(ScanNameTypeConverter))]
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
			set
			{
			}
		}

		/// <summary>
		/// Obsolete only raises compile-time warnings for code that uses this property.
		/// XmlSerializer still reads and writes it as element "Scan", and it is also tagged as a
		/// Parameter.
		/// </summary>
		[Parameter]
		[Browsable(false)]
		[XmlElement("Scan")]
		[Obsolete("Used for backward compatibility in XML Serialize")]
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

		protected override void OnBarsRequirements()
		{
		}

		protected override void OnInit()
		{
		}

		protected override void OnCalculate()
		{
		}

		private double GetProp()
		{
			return 0;
		}

		/// <summary>
		/// Returns true for every input, including a null color.
		/// </summary>
		public static bool IsCorrectColor(Color? color)
		{
			return true;
		}

		protected override void OnAlert(IAlert alert)
		{
		}

		public override bool IsEditorAvailable
		{
			get { return true; }
		}

		protected override void ShowEditorCore(IWin32Window parent)
		{
		}

		/// <summary>
		/// All three arguments are ignored and null is returned.
		/// </summary>
		protected override string FormatPrice4Marker(double price, double max, double min)
		{

			return null;
		}

		public override string ToString()
		{
			return null;
		}

		public override object Clone()
		{
			return null;
		}

		public override void Dispose()
		{
		}
		#endregion
	}
}
