/*
 * Holds the state of a button that is drawn onto a shared surface rather than existing as its own
 * control, and paints it inside Bounds. Paint combines the fill colour, hover, pressed and active
 * state, the image and the text into one drawing. ContainsPoint, CanClick and CanStartDrag combine
 * Bounds with the enabled and locked flags. The font, string format, origin and a single NButton
 * are static and shared by every instance. The NButton is set up once and re-themed whenever the
 * global palette changes. Subclasses override the virtual accessors to keep the state elsewhere.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ActionBarWidgets
{
	internal class PaletteButtonBase
	{
		internal static readonly global::System.Drawing.Font TextFont;

		internal static readonly global::System.Drawing.StringFormat TextFormat;

		internal static readonly global::System.Drawing.Point OriginPoint;

		/// <summary>
		/// One NButton for all instances, created in the static constructor and kept in step with
		/// NUIManager's palette.
		/// </summary>
		private static readonly global::Nevron.UI.WinForm.Controls.NButton paletteButton;

		/// <summary>
		/// Paint and every hit test read this rectangle, so it must be set before the first paint
		/// or click check.
		/// </summary>
		public global::System.Drawing.Rectangle Bounds;

		private string text;

		private bool isLocked;

		private global::System.Drawing.Image image;

		private global::System.Drawing.Color fillColor;

		private bool isEnabled;

		private bool isActive;

		/// <summary>
		/// Handlers are attached and detached only through AddStateChanged and RemoveStateChanged.
		/// </summary>
		private global::System.EventHandler stateChanged;

		/// <summary>
		/// Paint reads this value: Hover lightens the fill and Pressed darkens it.
		/// </summary>
		private global::Nevron.UI.WinForm.Controls.InteractiveState interactiveState;

		public virtual string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text = value;
			}
		}

		public virtual bool IsEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isEnabled = value;
			}
		}

		public virtual global::System.Drawing.Image Image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return image;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				image = value;
			}
		}

		/// <summary>
		/// Paint treats Color.Empty from this getter as "no fill" and uses SystemColors.Control
		/// instead.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::System.Drawing.Color GetFillColor()
		{
			return fillColor;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetFillColor(global::System.Drawing.Color color)
		{
			fillColor = color;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsActive()
		{
			return isActive;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsActive(bool value)
		{
			isActive = value;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsLocked()
		{
			return isLocked;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsLocked(bool value)
		{
			isLocked = value;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddStateChanged(global::System.EventHandler handler)
		{
			stateChanged += handler;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveStateChanged(global::System.EventHandler handler)
		{
			stateChanged -= handler;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal global::Nevron.UI.WinForm.Controls.InteractiveState GetInteractiveState()
		{
			return interactiveState;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetInteractiveState(global::Nevron.UI.WinForm.Controls.InteractiveState state)
		{
			interactiveState = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static PaletteButtonBase()
		{
			// A 7.6-point font, with text centred both ways and kept on one line inside the text
			// rectangle.
			TextFont = new global::System.Drawing.Font("Microsoft Sans Serif", 7.6f, FontStyle.Regular);
			TextFormat = new global::System.Drawing.StringFormat
			{
				Alignment = global::System.Drawing.StringAlignment.Center,
				LineAlignment = global::System.Drawing.StringAlignment.Center,
				FormatFlags = StringFormatFlags.NoWrap
			};
			OriginPoint = new global::System.Drawing.Point(0, 0);
			paletteButton = new global::Nevron.UI.WinForm.Controls.NButton
			{
				PaletteInheritance = (global::Nevron.UI.WinForm.Controls.PaletteInheritance)7,
				RoundedCornersType = (global::Nevron.UI.WinForm.Controls.ButtonRoundedCornersType)1,
				ButtonRoundedEdgeValue = 10f,
				TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft,
				Parent = (Control)global::ValbeZa.Controls.Emulation.ControlEmulation.GetBackgroundShadownParent()
			};
			paletteButton.ButtonProperties.BorderOffset = 0;
			paletteButton.ButtonProperties.ShowFocusRect = false;
			// The handler is registered on a static event, so the shared button is re-themed on
			// every palette change. Exceptions from ApplyPalette are caught here.
			NUIManager.GlobalPaletteChange += delegate(object sender, EventArgs args)
			{
				try
				{
					paletteButton.ApplyPalette(NUIManager.Palette);
				}
				catch
				{
				}
			};
			// Applies the current palette at once, so the button matches it before any change
			// event fires.
			try
			{
				paletteButton.ApplyPalette(NUIManager.Palette);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		/// <summary>
		/// Paints the button at its bounds: its fill, lighter under the mouse and darker pressed, its image and text.
		/// </summary>
		public virtual void Paint(global::System.Drawing.Graphics graphics)
		{
			global::System.Drawing.Color fill = GetFillColor().IsEmpty ? global::System.Drawing.SystemColors.Control : GetFillColor();
			// Hover or active is checked first. A button that is active and also pressed is
			// lightened, not darkened.
			if (interactiveState == global::Nevron.UI.WinForm.Controls.InteractiveState.Hover || GetIsActive())
				fill = ControlPaint.Light(fill);
			else if (interactiveState == global::Nevron.UI.WinForm.Controls.InteractiveState.Pressed)
				fill = ControlPaint.Dark(fill, 0.1f);
			using (var brush = new global::System.Drawing.SolidBrush(fill))
				graphics.FillRectangle(brush, Bounds);
			// Width and height are reduced by one so that the one-pixel outline stays inside
			// Bounds.
			graphics.DrawRectangle(global::System.Drawing.Pens.Gray, Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
			var textBounds = Bounds;
			if (Image != null)
			{
				// Draws the image 2 px from the left, centred vertically. For example, a height of
				// 24 and an image height of 16 give a y offset of 4.
				graphics.DrawImage(Image, Bounds.X + 2, Bounds.Y + (Bounds.Height - Image.Height) / 2);
				// The text starts after the image plus 2 px. For example, X=10, Width=100 and a 16
				// px image give X=28 and Width=82.
				textBounds = new global::System.Drawing.Rectangle(Bounds.X + Image.Width + 2, Bounds.Y, Bounds.Width - Image.Width - 2, Bounds.Height);
			}
			// Disabled text is drawn gray, and a null Text is drawn as an empty string.
			using (var brush = new global::System.Drawing.SolidBrush(IsEnabled ? global::System.Drawing.Color.Black : global::System.Drawing.Color.Gray))
				graphics.DrawString(Text ?? string.Empty, TextFont, brush, textBounds, TextFormat);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool ContainsPoint(global::System.Drawing.Point point)
		{
			return Bounds.Contains(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CanFocus()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CanClick(global::System.Drawing.Point point)
		{
			return IsEnabled && ContainsPoint(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CanStartDrag(global::System.Drawing.Point point)
		{
			// Unlike CanClick, this ignores IsEnabled, so a disabled but unlocked button can still
			// start a drag.
			return !isLocked && ContainsPoint(point);
		}
	}
}
