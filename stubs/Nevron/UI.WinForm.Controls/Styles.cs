// Stand-in for the Nevron UI toolkit (not served by any package registry): the style holders that
// the parts' designers fill (back styles, borders, colours, shadows, palettes). They store the
// values and draw nothing; the controls keep their WinForms look.
using System;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public enum ColorScheme
	{
		Default,
		Blue
	}

	public enum BlendStyle
	{
		Solid,
		Gradient
	}

	public enum ControlTheme
	{
		Default,
		Office2007NormalColor
	}

	public enum TextMaskFormat
	{
		None,
		Password
	}

	public enum CommandExecutionAction
	{
		Normal,
		DropDownShowing
	}

	[Flags]
	public enum NKeyEventFlags
	{
		None = 0,
		PreQueueKeys = 1
	}

	/// <summary>A control whose style other controls follow (a marker; the style is not applied).</summary>
	public interface StyleController
	{
	}

	/// <summary>The content alignments, as their System.Drawing values.</summary>
	public static class NContentAlignment
	{
		public const global::System.Drawing.ContentAlignment TopLeft = global::System.Drawing.ContentAlignment.TopLeft;
		public const global::System.Drawing.ContentAlignment TopCenter = global::System.Drawing.ContentAlignment.TopCenter;
		public const global::System.Drawing.ContentAlignment TopRight = global::System.Drawing.ContentAlignment.TopRight;
		public const global::System.Drawing.ContentAlignment MiddleLeft = global::System.Drawing.ContentAlignment.MiddleLeft;
		public const global::System.Drawing.ContentAlignment MiddleCenter = global::System.Drawing.ContentAlignment.MiddleCenter;
		public const global::System.Drawing.ContentAlignment MiddleRight = global::System.Drawing.ContentAlignment.MiddleRight;
		public const global::System.Drawing.ContentAlignment BottomLeft = global::System.Drawing.ContentAlignment.BottomLeft;
		public const global::System.Drawing.ContentAlignment BottomCenter = global::System.Drawing.ContentAlignment.BottomCenter;
		public const global::System.Drawing.ContentAlignment BottomRight = global::System.Drawing.ContentAlignment.BottomRight;
	}

	/// <summary>The form border styles, as their WinForms values.</summary>
	public static class NFormBorderStyle
	{
		public const FormBorderStyle None = FormBorderStyle.None;
		public const FormBorderStyle FixedSingle = FormBorderStyle.FixedSingle;
		public const FormBorderStyle Sizable = FormBorderStyle.Sizable;
		public const FormBorderStyle SizableToolWindow = FormBorderStyle.SizableToolWindow;
	}

	/// <summary>The control border styles, as the WinForms flat styles that draw them.</summary>
	public static class NControlBorderStyle
	{
		public const FlatStyle NoBorder = FlatStyle.Flat;
	}

	/// <summary>The text mask formats, as their WinForms values.</summary>
	public static class NTextMaskFormat
	{
		public const MaskFormat IncludePromptAndLiterals = MaskFormat.IncludePromptAndLiterals;
		public const MaskFormat ExcludePromptAndLiterals = MaskFormat.ExcludePromptAndLiterals;
	}

	/// <summary>A named colour value.</summary>
	public struct NColor
	{
		public NColor(Color color)
		{
			this.Color = color;
		}

		public Color Color;

		public static NColor Black { get { return new NColor(Color.Black); } }

		public static implicit operator Color(NColor c)
		{
			return c.Color;
		}

		public static implicit operator NColor(Color c)
		{
			return new NColor(c);
		}
	}

	/// <summary>The style of a border line; converts to the WinForms border style of the control.</summary>
	public class NBorderStyle
	{
		private readonly BorderStyle _winFormsStyle;

		public NBorderStyle(NBorder border)
		{
			this.Border = border;
			this._winFormsStyle = BorderStyle.FixedSingle;
		}

		private NBorderStyle(BorderStyle winFormsStyle)
		{
			this._winFormsStyle = winFormsStyle;
		}

		public NBorder Border { get; private set; }

		public static readonly NBorderStyle Solid = new NBorderStyle(BorderStyle.FixedSingle);
		public static readonly NBorderStyle Dash = new NBorderStyle(BorderStyle.FixedSingle);

		public static implicit operator BorderStyle(NBorderStyle style)
		{
			return style == null ? BorderStyle.None : style._winFormsStyle;
		}
	}

	public enum NDashType
	{
		Solid
	}

	public class NDashStyle
	{
		public NDashStyle(NDashType type)
		{
			this.Type = type;
		}

		public NDashType Type { get; private set; }
	}

	public class NBorder
	{
		public NBorder(NDashStyle dashStyle, int width, Color color)
		{
			this.DashStyle = dashStyle;
			this.Width = width;
			this.Color = color;
		}

		public NDashStyle DashStyle { get; private set; }
		public int Width { get; private set; }
		public Color Color { get; private set; }
	}

	/// <summary>Four side values in pixels, settable one by one.</summary>
	public class NSides
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	public class NBackStyle
	{
		public bool AutoColor { get; set; }
		public bool AutoFillOffice2007Colors { get; set; }
		public bool AutoFillOffice2010Colors { get; set; }
		public Image BackImage { get; set; }
		public GradientMode GradientMode { get; set; }
		public PredefinedColor PredefinedColor { get; set; }
		public Color Color1 { get; set; }
	}

	public class NFillSwatch
	{
		public Color FillColor { get; set; }
		public Nevron.Drawing.FillStyle FillStyle { get; set; }
	}

	public class NFillStyleInfo
	{
		public Color AlternateFillColor { get; set; }
		public Nevron.Drawing.ImageFillMode FillMode { get; set; }
		public NFillSwatch FillSwatch { get; } = new NFillSwatch();
		public bool IsEnabled { get; set; }
	}

	public class NLineStyleInfo
	{
		public Color Color { get; set; }
	}

	public class NShadowStyleInfo
	{
		public bool IsEnabled { get; set; }
	}

	public class NBackgroundStyle
	{
		public bool AntiAlias { get; set; }
		public Color BackgroundColor1 { get; set; }
		public Color BackgroundColor2 { get; set; }
		public Color BackgroundColor3 { get; set; }
		public int BorderBottomWidth { get; set; }
		public int BorderLeftWidth { get; set; }
		public int BorderRightWidth { get; set; }
		public int BorderTopWidth { get; set; }
		public NFillStyleInfo FillStyle { get; } = new NFillStyleInfo();
		public NLineStyleInfo LineStyle { get; } = new NLineStyleInfo();
		public NShadowStyleInfo ShadowStyle { get; } = new NShadowStyleInfo();
		public NColor TextColor { get; set; }
		public ELineAlignment TextLineAlignment { get; set; }
	}

	public class NGlassInfo
	{
		public EContentAlignment Alignment { get; set; }
		public int FadeElementIndex { get; set; }
		public EGlassRoundingMode GlassRoundingMode { get; set; }
		public EGlassStyle GlassStyle { get; set; }
		public EImageDrawMode ImageDrawMode { get; set; }
		public NSides ImageMargin { get; } = new NSides();
	}

	public class NRounding
	{
		public float TopLeft { get; set; }
		public float TopRight { get; set; }
		public float BottomLeft { get; set; }
		public float BottomRight { get; set; }
	}

	public class NBorderInfo
	{
		public bool Lighter { get; set; }
		public Color Color1 { get; set; }
		public NRounding Rounding { get; } = new NRounding();
	}

	public class NStateInfo
	{
		public NBorderInfo Border { get; } = new NBorderInfo();
	}

	public class NColorsInfo
	{
		public Color BackColor { get; set; }
		public Color TextColor { get; set; }
	}

	public class NColorSchemeInfo
	{
		public Color BaseColor { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
	}

	public class NDropShadow
	{
		public NControlSides CastedBy { get; set; }
		public Color Color { get; set; }
		public NPredefinedStyleDepth Depth { get; set; }
		public NPredefinedStyleDirection Direction { get; set; }
		public Font Font { get; set; }
	}

	public class NTooltipInfo
	{
		public string ContentText { get; set; }
	}

	public class NButtonProperties
	{
		public int BorderOffset { get; set; }
		public bool ShowFocusRect { get; set; }
		public NTooltipInfo TooltipInfo { get; } = new NTooltipInfo();
	}

	public class NTextLayout
	{
		public StringFormat StringFormat { get; } = new StringFormat();
	}

	public class PaletteChangeEventArgs : EventArgs
	{
	}

	public delegate void PaletteChangeEventHandler(NPalette sender, PaletteChangeEventArgs args);

	/// <summary>The window frames Nevron draws around forms; the stand-in draws none.</summary>
	public enum PredefinedFrame
	{
	}

	/// <summary>The states a tool bar is drawn in.</summary>
	public enum ToolBarStateType
	{
		Normal,
		Active
	}

	/// <summary>The colours controls are drawn with; the WinForms system colours by default.</summary>
	public class NPalette
	{
		private Color _control = SystemColors.Control;

		public NPalette()
		{
			this.Brushes = new NSkinBrushCollection(this);
		}

		public NSkinBrushCollection Brushes { get; }

		public Color Control
		{
			get { return this._control; }
			set
			{
				this._control = value;
				this.OnPaletteChanged();
			}
		}

		/// <summary>A tool bar's colour in the given state: the control colour when normal, a lighter one when active.</summary>
		public NColor Tool(ToolBarStateType state)
		{
			return new NColor(state == ToolBarStateType.Normal ? this.Control : SystemColors.ControlLight);
		}

		public Color ControlBackColor { get; set; } = SystemColors.Control;
		public Color ControlForeColor { get; set; } = SystemColors.ControlText;
		public Font Font { get; set; }
		public ColorScheme Scheme { get; set; }
		public bool UseThemes { get; set; }
		public BlendStyle BlendStyle { get; set; }
		public PaletteInheritance PaletteInheritanceState { get; set; } = PaletteInheritance.All;
		public object Style { get; set; }

		public event PaletteChangeEventHandler PaletteChanged;
		public event EventHandler ChangePalette;
		public event EventHandler InitResources;

		protected void OnPaletteChanged()
		{
			PaletteChangeEventHandler handler = this.PaletteChanged;
			if (handler != null)
				handler(this, new PaletteChangeEventArgs());
			EventHandler change = this.ChangePalette;
			if (change != null)
				change(this, EventArgs.Empty);
		}

		/// <summary>The palette's font, or the WinForms default font when it has none.</summary>
		public Font ParseFont()
		{
			return this.Font ?? global::System.Windows.Forms.Control.DefaultFont;
		}

		/// <summary>Takes over the colours and settings of <paramref name="source"/>.</summary>
		public void CopyFrom(NPalette source)
		{
			NPalette target = this;
			TransferDefinition(source, ref target);
		}

		/// <summary>Copies the definition of <paramref name="source"/> into <paramref name="target"/>, creating it when null.</summary>
		public static void TransferDefinition(NPalette source, ref NPalette target)
		{
			if (target == null)
				target = new NPalette();
			if (source == null)
				return;
			target.Scheme = source.Scheme;
			target.UseThemes = source.UseThemes;
			target.BlendStyle = source.BlendStyle;
			target.ControlBackColor = source.ControlBackColor;
			target.ControlForeColor = source.ControlForeColor;
			target.Font = source.Font;
			target.PaletteInheritanceState = source.PaletteInheritanceState;
			target.Control = source.Control;
		}
	}

	/// <summary>The palette shared by all controls of the program.</summary>
	public static class NUIManager
	{
		private static readonly NPalette _palette = new NPalette();

		public static NPalette Palette
		{
			get { return _palette; }
		}

		/// <summary>Raised when the program-wide palette changes.</summary>
		public static event EventHandler GlobalPaletteChange
		{
			add { _palette.ChangePalette += value; }
			remove { _palette.ChangePalette -= value; }
		}
	}
}
