/*
 * Exposes a form's display settings through properties: border, icon, rounding, title text, window
 * state, owner size, border style, manual resize and fullscreen padding. These are backed by a
 * readonly reference to the owner Form and a few private fields. DefaultFormBorderStyle is static,
 * so it gives the same value without any instance. The UpdateStyle, UpdateFormBorderStyle,
 * UpdateShowIcon, UpdateBorderRounded and SetupBorderRadius methods are the entry points for
 * changing that style.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.GuiManager.FormTitleRender;

namespace ValbeZa.GuiManager.FormTitleRender
{
	internal partial class FormSettingProvider
	{
		/// <summary>
		/// Readonly, so the provider stays tied to one Form reference, which can be assigned only
		/// during construction.
		/// </summary>
		private readonly Form owner;

		/// <summary>
		/// Unlike owner, this field and showBorder, showIcon and borderRounded can be reassigned at
		/// any time after construction.
		/// </summary>
		private string titleText;

		private bool showBorder;

		private bool showIcon;

		private bool borderRounded;

		/// <summary>
		/// Static, so it needs no instance and gives FormBorderStyle.Sizable whatever the owner
		/// form or its current style.
		/// </summary>
		public static FormBorderStyle DefaultFormBorderStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FormBorderStyle.Sizable;
			}
		}

		public bool ShowBorder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal int SideBorderWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		internal int ButtonBorderHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		internal bool Maximized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		internal bool MinimizeBox
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal bool MaximizeBox
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal bool ShowIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		internal bool BorderRoundedByOwnerStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		internal bool IsBorderRounded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		internal bool IsFormActive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		internal string TitleText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		internal FormWindowState WindowState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FormWindowState.Normal;
			}
		}

		internal int OwnerWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		internal int OwnerHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		internal FormBorderStyle OwnerBorderStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FormBorderStyle.None;
			}
		}

		internal bool IsManualResizeAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns a fixed 4 that does not depend on the owner form, its state or its settings, and
		/// is the same for every instance.
		/// </summary>
		public int FullscreenSidePadding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 4;
			}
		}

		public int FullscreenTitlebarPadding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FormSettingProvider(Form owner, bool updateFormBorderStyle)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateStyle()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool UpdateFormBorderStyle()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateShowIcon()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateBorderRounded()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupBorderRadius()
		{
		}
	}
}
