/*
 * Holds one level's value, visibility, colour string and line width, each written as an XML
 * attribute. XmlSerializer needs the parameterless constructor and public setters to rebuild it.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
	[Serializable]
	public class FiboNumber
	{
		/// <summary>
		/// Starts true to match DefaultValue(true), so XmlSerializer leaves the attribute out when
		/// it is true, and a missing attribute keeps the level visible.
		/// </summary>
		private bool visible = true;

		private double num;

		private string color;

		private float lineWidth;

		[DefaultValue(true)]
		[XmlAttribute]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}

		[XmlAttribute]
		public double Num
		{
			get
			{
				return this.num;
			}
			set
			{
				this.num = value;
			}
		}

		[XmlAttribute]
		public string Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

		[XmlAttribute]
		public float LineWidth
		{
			get
			{
				return this.lineWidth;
			}
			set
			{
				this.lineWidth = value;
			}
		}

		public FiboNumber(double num, bool visible, Color color, float lineWidth)
		{
		}

		public FiboNumber()
		{
		}
	}
}
