/*
 * Keeps the state for checking a form's size: a readonly FormTitleRenderer reference, a fixed
 * minimal height, a stored minimum Size and an optional Padding. WmGetMinMaxInfo takes a window
 * message by reference and returns a bool, so it can change the message and also report a result
 * to its caller.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Helper.Unmanaged;
using ValbeZa.GuiManager.FormTitleRender;

namespace ValbeZa.GuiManager.FormTitleRender
{
	internal partial class FormResizeValidator
	{
		private readonly FormTitleRenderer renderer;

		/// <summary>
		/// Readonly, so the minimal height is fixed once the instance is constructed.
		/// </summary>
		private readonly int minimalHeight;

		private Size minimumSize;

		/// <summary>
		/// Nullable, so holding no padding is a separate state from holding a Padding whose sides
		/// are all zero.
		/// </summary>
		private Padding? padding;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FormResizeValidator(FormTitleRenderer renderer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AdjustSizeIfNeed(Form form)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool WmGetMinMaxInfo(ref Message message)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdatePadding()
		{
		}
	}
}
