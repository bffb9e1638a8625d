/*
 * Crosshair appearance settings: a nested marker type holds text, border and fill colors, and the
 * outer type pairs that marker with pen settings for the line. Colors serialize through XmlColor
 * wrappers. Both Clone overrides build new instances, and the outer one clones the marker and the
 * line only when they are present.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins.Xml;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
	public sealed class CrossHairSettings : SettingsBase<CrossHairSettings>
	{
		public sealed class CrossHairMarkerSettings : SettingsBase<CrossHairMarkerSettings>
		{
			private Color _textColor;

			private Color _borderColor;

			private Color _fillColor;

			[XmlElement(Type = typeof(XmlColor))]
			public Color TextColor
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _textColor;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					_textColor = value;
				}
			}

			[XmlElement(Type = typeof(XmlColor))]
			public Color BorderColor
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _borderColor;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					_borderColor = value;
				}
			}

			[XmlElement(Type = typeof(XmlColor))]
			public Color FillColor
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _fillColor;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					_fillColor = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override CrossHairMarkerSettings Clone()
			{
				// Color is a struct, so copying the three values gives a copy that shares nothing
				// with the original.
				return new CrossHairMarkerSettings
				{
					TextColor = TextColor,
					BorderColor = BorderColor,
					FillColor = FillColor
				};
			}
		}

		/// <summary>
		/// Both parts start null and the constructor does not create them, so a new instance has no
		/// marker or line until they are set or deserialized.
		/// </summary>
		private CrossHairMarkerSettings _marker;

		private PenSettings _line;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CrossHairSettings()
		{
		}

		[XmlElement]
		public CrossHairMarkerSettings Marker
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _marker;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_marker = value;
			}
		}

		[XmlElement]
		public PenSettings Line
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _line;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_line = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CrossHairSettings Clone()
		{
			// The null checks keep a missing part missing in the copy instead of calling Clone on
			// null.
			return new CrossHairSettings
			{
				Marker = ((_marker != null) ? _marker.Clone() : null),
				Line = ((_line != null) ? (_line.Clone() as PenSettings) : null)
			};
		}
	}
}
