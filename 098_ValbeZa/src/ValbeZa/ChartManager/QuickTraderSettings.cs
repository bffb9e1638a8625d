/*
 * Settings for the buy and sell boxes on a chart: colors, widths, spacing, the number of price
 * levels and a saved editor position. The position is stored as an "x,y" string so it serializes
 * as an attribute, and EditorLocation converts between that string and a Point.
 * ApplyDefaultSettings, which the chart-template constructor calls, overwrites most values. Clone
 * makes a deep copy by serializing to XML in memory and reading it back.
 */
using ValbeZa.ChartManager;
using ValbeZa.CommonResources;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
	[Serializable]
	public class QuickTraderSettings : SettingsBase<QuickTraderSettings>
	{
		private Color _sellBackColor;

		private Color _sellForeColor;

		/// <summary>
		/// Field initializers equal the DefaultValue attributes on the matching properties, so an
		/// attribute the serializer left out reads back as the same value.
		/// </summary>
		private int _sellWidth = 15;

		private Color _buyBackColor;

		private Color _buyForeColor;

		private int _buyWidth = 15;

		private int _distanceBetweenBuySell = 2;

		private int _distanceToPriceScale = 12;

		private int _priceLevels = 10;

		private bool _autoScalePriceLevels = true;

		private bool _minimizeQuickTraderBoxInChart;

		/// <summary>
		/// Null until assigned; it holds two invariant-culture integers joined by a comma.
		/// </summary>
		private string _editorLocationStr;

		[XmlElement(Type = typeof(XmlColor))]
		public Color SellBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _sellBackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_sellBackColor = value;
			}
		}

		[XmlElement(Type = typeof(XmlColor))]
		public Color SellForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _sellForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_sellForeColor = value;
			}
		}

		/// <summary>
		/// XmlSerializer omits this attribute when the value equals 15, and a load without it keeps
		/// the initializer's 15. ApplyDefaultSettings sets 53, so that value is written out.
		/// </summary>
		[DefaultValue(15)]
		[XmlAttribute]
		public int SellWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _sellWidth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_sellWidth = value;
			}
		}

		[XmlElement(Type = typeof(XmlColor))]
		public Color BuyBackColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _buyBackColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_buyBackColor = value;
			}
		}

		[XmlElement(Type = typeof(XmlColor))]
		public Color BuyForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _buyForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_buyForeColor = value;
			}
		}

		[DefaultValue(15)]
		[XmlAttribute]
		public int BuyWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _buyWidth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_buyWidth = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(2)]
		public int DistanceBetweenBuySell
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _distanceBetweenBuySell;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_distanceBetweenBuySell = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(12)]
		public int DistanceToPriceScale
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _distanceToPriceScale;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_distanceToPriceScale = value;
			}
		}

		[DefaultValue(10)]
		[XmlAttribute]
		public int PriceLevels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _priceLevels;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_priceLevels = value;
			}
		}

		[DefaultValue(true)]
		[XmlAttribute]
		public bool AutoScalePriceLevels
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _autoScalePriceLevels;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_autoScalePriceLevels = value;
			}
		}

		[DefaultValue(false)]
		[XmlAttribute]
		public bool MinimizeQuickTraderBoxInChart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _minimizeQuickTraderBoxInChart;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_minimizeQuickTraderBoxInChart = value;
			}
		}

		/// <summary>
		/// The Point is kept out of XML; EditorLocationStr carries the same data as an attribute.
		/// </summary>
		[XmlIgnore]
		public Point EditorLocation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (!string.IsNullOrEmpty(_editorLocationStr))
				{
					// Parsing needs exactly two comma-separated invariant integers: "120,-40"
					// gives (120, -40), while "1,2,3", "a,5", null or empty give Point.Empty.
					string[] parts = _editorLocationStr.Split(',');
					int x;
					int y;
					if (parts.Length == 2 && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out x) && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out y))
					{
						return new Point(x, y);
					}
				}
				return Point.Empty;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Invariant formatting lets the string read back the same under any current
				// culture; (0, 0) is stored as "0,0", not null.
				_editorLocationStr = value.X.ToString(CultureInfo.InvariantCulture) + "," + value.Y.ToString(CultureInfo.InvariantCulture);
			}
		}

		[XmlAttribute]
		public string EditorLocationStr
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _editorLocationStr;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_editorLocationStr = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuickTraderSettings()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuickTraderSettings(ChartTemplateItem chartTemplate)
		{
			ApplyDefaultSettings(chartTemplate);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyDefaultSettings(ChartTemplateItem chartTemplate)
		{
			// AutoScalePriceLevels and MinimizeQuickTraderBoxInChart are not reset here.
			SellBackColor = SellWidget.DefaultBackColor;
			SellForeColor = UltraColors.FuchsiaPink;
			SellWidth = 53;
			BuyBackColor = BuyWidget.DefaultBackColor;
			BuyForeColor = UltraColors.MariB;
			BuyWidth = 53;
			DistanceBetweenBuySell = 2;
			// Uses the minimize flag as it stands before the call; on the constructor path it is
			// still false, so the result is 12.
			DistanceToPriceScale = (MinimizeQuickTraderBoxInChart ? 5 : 12);
			PriceLevels = 10;
			// The editor position is reset only for ChartType.Chart; otherwise it stays as it was,
			// which on the constructor path is null and reads as Point.Empty.
			if (chartTemplate != null && chartTemplate.ChartType == ChartType.Chart)
			{
				EditorLocation = new Point(0, 0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override QuickTraderSettings Clone()
		{
			// This fallback has only initializer values, not this instance's data; it is returned
			// when the round trip fails or yields another type.
			QuickTraderSettings quickTraderSettings = new QuickTraderSettings();
			try
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					// The runtime type lets a derived class serialize its own members too.
					Type type = GetType();
					XmlSerializer xmlSerializer = new XmlSerializer(type);
					xmlSerializer.Serialize(memoryStream, this);
					// Rewinding is needed because Serialize leaves the position at the end, where
					// reading would find nothing.
					memoryStream.Position = 0L;
					object obj = xmlSerializer.Deserialize(memoryStream);
					return (obj as QuickTraderSettings) ?? quickTraderSettings;
				}
			}
			catch (Exception ex)
			{
				Exception exception = ex;
				LogUtil.LogError("QuickTraderSettings", "CloneSettings", exception, true);
				return quickTraderSettings;
			}
		}
	}
}
