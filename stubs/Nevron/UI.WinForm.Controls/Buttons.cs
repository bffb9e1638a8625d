// Stand-in for the Nevron UI toolkit (not served by any package registry): buttons, check boxes
// and option buttons as WinForms buttons. Text, clicks and check state are WinForms' own; style
// settings are stored only. A tool tip set on a button is shown through a WinForms ToolTip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	public class NButton : Button, ISupportInitialize, INPaletteProvider
	{
		public enum ButtonToggleMode
		{
			None,
			Toggle
		}

		private ToolTip _toolTip;
		private Color _normalColor;

		// Behaviour kept by WinForms: a pinned/checked button, its images and tool tip.
		public bool Checked { get; set; }
		public bool Pinned { get; set; }
		public bool Hot { get; set; }
		public bool Pressed { get; set; }
		public ButtonToggleMode ToggleMode { get; set; }
		public Image DisabledImage { get; set; }
		public Shortcut Shortcut { get; set; }
		public NContextMenu DropDownMenu { get; set; }
		public Form ContextMenuForm { get; set; }
		public bool ThreeState { get; set; }
		public string UIName { get; set; }
		public string CategoryName { get; set; }
		internal string NevronTranslationID { get; private set; }

		/// <summary>The tool tip of the button; created on first use.</summary>
		public ToolTip ToolTip
		{
			get { return this._toolTip ?? (this._toolTip = new ToolTip()); }
			set { this._toolTip = value; }
		}

		public ToolTip Tooltip
		{
			get { return this.ToolTip; }
			set { this.ToolTip = value; }
		}

		public Rectangle ActualBounds
		{
			get { return this.Bounds; }
		}

		/// <summary>The back colour of the button when it is neither hovered nor pressed.</summary>
		public Color NormalColor
		{
			get { return this._normalColor; }
			set
			{
				this._normalColor = value;
				this.BackColor = value;
			}
		}

		public Color ControlBackgroundColor
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		public Font XPFont
		{
			get { return this.Font; }
			set { this.Font = value; }
		}

		public global::System.Drawing.ContentAlignment TextAlignment
		{
			get { return this.TextAlign; }
			set { this.TextAlign = value; }
		}

		// Style settings, stored only.
		public AccentColorMenuHandling AccentColorHandling { get; set; }
		public NBackStyle BackStyle { get; } = new NBackStyle();
		public bool BusyCursor { get; set; }
		public NButtonDisplayMode ButtonDisplayMode { get; set; }
		public ButtonMode ButtonMode { get; set; }
		public NButtonProperties ButtonProperties { get; } = new NButtonProperties();
		public float ButtonRoundedEdgeValue { get; set; }
		/// <summary>An EButtonStyle, NButtonStyle or ButtonStyle value, as the designer set it.</summary>
		public object ButtonStyle { get; set; }
		public NColorSchemeInfo ColorScheme { get; } = new NColorSchemeInfo();
		public ButtonContentStyle ContentStyle { get; set; }
		public Nevron.Drawing.Margins ContentPadding { get; set; }
		public ElementColorType DefaultBackgroundColorType { get; set; }
		public ArrangeDirection DockArrangeDirection { get; set; }
		public NSides DockPadding { get; } = new NSides();
		public NDropShadow DropShadow { get; } = new NDropShadow();
		public bool EmulateFocusedAppearance { get; set; }
		public Color HottrackColor { get; set; }
		public bool ImageAndText { get; set; }
		public ImageLayout ImageLayout { get; set; }
		public Size ImageSizeLarge { get; set; }
		public Size ImageSizeNormal { get; set; }
		public Size ImageSizeSmall { get; set; }
		public NPadding ItemPadding { get; set; }
		public ELayoutMode LayoutMode { get; set; }
		public NSides Margins { get; } = new NSides();
		public Color ActiveLeftColor { get; set; }
		public Color ActiveRightColor { get; set; }
		public Color HotLeftColor { get; set; }
		public Color HotRightColor { get; set; }
		public Color InactiveLeftColor { get; set; }
		public Color InactiveRightColor { get; set; }
		public Color PressedLeftColor { get; set; }
		public Color PressedRightColor { get; set; }
		public Color MouseOutBackColor { get; set; }
		public Color MouseOutBorderColor { get; set; }
		public Color MouseOverBackColor { get; set; }
		public Color MouseOverBorderColor { get; set; }
		public NBorderStyle NBorderStyle { get; set; }
		public int NBorderWidth { get; set; }
		public Color NMouseDownColor { get; set; }
		public Color NMouseOverColor { get; set; }
		public NPalette Palette { get; } = new NPalette();
		public PaletteInheritance PaletteInheritance { get; set; }
		public PseudoClasses PseudoClasses { get; set; }
		public ButtonRoundedCornersType RoundedCornersType { get; set; }
		public bool ShowFocusRectangle { get; set; }
		public ElementSizeMode SizeMode { get; set; }
		public ItemState State { get; set; }
		public ButtonStyle Style { get; set; }
		public StyleController StyleController { get; set; }
		public global::System.Drawing.ContentAlignment ButtonAlignment { get; set; }
		public global::System.Drawing.ContentAlignment SubItemAlignment { get; set; }
		public NTextLayout TextLayout { get; } = new NTextLayout();
		public global::System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
		public ControlTheme Theme { get; set; }
		public bool TransparentInvalidateEnabled { get; set; }
		public string UrlImageActiveNormal { get; set; }
		public string UrlImageDisabledNormal { get; set; }
		public string UrlImageNormalNormal { get; set; }
		public ENVisualStyle VisualStyle { get; set; }

		/// <summary>Takes over the colours of <paramref name="palette"/>.</summary>
		public virtual void ApplyPalette(NPalette palette)
		{
			NPalette target = this.Palette;
			NPalette.TransferDefinition(palette, ref target);
		}

		public void Uncheck()
		{
			this.Checked = false;
		}

		public void Check()
		{
			this.Checked = true;
		}

		/// <summary>Gives the button a flat WinForms look.</summary>
		public void SetupAsFlat()
		{
			this.FlatStyle = FlatStyle.Flat;
		}

		public void SetNevronTranslationID(string id)
		{
			this.NevronTranslationID = id;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this._toolTip != null)
				this._toolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	public class NCheckBox : CheckBox, INPaletteProvider
	{
		public NButtonProperties ButtonProperties { get; } = new NButtonProperties();
		public NPalette Palette { get; } = new NPalette();

		/// <summary>Where the box and the text stand, as WinForms' alignments.</summary>
		public new Nevron.UI.ContentAlignment CheckAlign
		{
			get { return (Nevron.UI.ContentAlignment)base.CheckAlign; }
			set { base.CheckAlign = (global::System.Drawing.ContentAlignment)value; }
		}

		public new Nevron.UI.ContentAlignment TextAlign
		{
			get { return (Nevron.UI.ContentAlignment)base.TextAlign; }
			set { base.TextAlign = (global::System.Drawing.ContentAlignment)value; }
		}

		// Layout settings, stored only.
		public new NLayoutProperties Layout { get; } = new NLayoutProperties();

		/// <summary>The space left of the check box, as the control's left padding.</summary>
		public int PaddingLeft
		{
			get { return this.Padding.Left; }
			set { this.Padding = new Padding(value, this.Padding.Top, this.Padding.Right, this.Padding.Bottom); }
		}

		public virtual void ApplyPalette(NPalette palette)
		{
			NPalette target = this.Palette;
			NPalette.TransferDefinition(palette, ref target);
		}
	}

	public class NRadioButton : RadioButton, INPaletteProvider
	{
		public NButtonProperties ButtonProperties { get; } = new NButtonProperties();
		public NPalette Palette { get; } = new NPalette();

		/// <summary>The fill the button is drawn with (an NColorFill, for example).</summary>
		public object Background { get; set; }

		public virtual void ApplyPalette(NPalette palette)
		{
			NPalette target = this.Palette;
			NPalette.TransferDefinition(palette, ref target);
		}

		public ControlTheme Theme { get; set; }
		public bool TransparentBackground { get; set; }
	}

	/// <summary>A button that stays down while checked (a WinForms check box drawn as a button).</summary>
	public class NOptionButton : CheckBox, INPaletteProvider
	{
		public NOptionButton()
		{
			this.Appearance = Appearance.Button;
		}

		public string CommandName { get; set; }
		public NPalette Palette { get; } = new NPalette();

		/// <summary>Which of its parts' clicks the button keeps for itself.</summary>
		public NConsumeOptions Consume { get; } = new NConsumeOptions();

		public virtual void ApplyPalette(NPalette palette)
		{
			NPalette target = this.Palette;
			NPalette.TransferDefinition(palette, ref target);
		}

		/// <summary>Opens the button's drop-down part; a plain option button has none.</summary>
		protected virtual void DropDown()
		{
		}
	}

	/// <summary>The parts of an option button whose clicks it keeps (Item: its item part, 1 to keep them).</summary>
	public class NConsumeOptions
	{
		public int Item { get; set; }
	}
}
