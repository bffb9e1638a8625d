/*
 * A menu window that prepares and activates itself each time an opening is not cancelled.
 * Preparation lets each NCommandBar in its contents format its menu, raises menu opening and
 * subscribes to a global mouse-move hook. Activation then marks this window as the hovering menu.
 * While the window is open, both hook mouse moves and the base timer call UpdateHoverState, which
 * selects the visible, enabled command under the cursor. Dispose removes the hook handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper.Unmanaged;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
	public class AlroniaMenuWindow : NMenuWindow
	{
		#region Constructor

		public AlroniaMenuWindow()
		{
		}

		public AlroniaMenuWindow(NCommandBarsManager manager)
		{
		}

		#endregion

		#region EventHandler

		private void PrepareMenu()
		{
			// Off the UI thread, InvokeHelper.Execute re-enters this method so the menu is touched
			// only on its own thread.
			if (!InvokeRequired)
			{
				for (int i = 0; i < Contents.Count; ++i)
				{
					NCommandBar bar = Contents[i] as NCommandBar;
					if (bar != null)
						bar.RaiseOnFormatMenu();
				}

				OnMenuOpening(EventArgs.Empty);
				// The handler stays subscribed until Dispose removes it.
				HookManager.Instance.MouseMove += OnHookMouseMove;
			}
			else
			    InvokeHelper.Execute(this, PrepareMenu);
		}

		private void TrackPopup()
		{
			PrepareMenu();
			ActivateMenu();
		}

		private void OnHookMouseMove(object sender, HookEventArgs e)
		{
			UpdateHoverState();
		}

		private void ActivateMenu()
		{
			if (!InvokeRequired)
			{
				MouseManager.HoveringMenu = this;
				Activate();

				AppActive = true;
			}
			else
			    InvokeHelper.Execute(this, ActivateMenu);
		}

		private bool IsMouseOverMenu(Point point)
		{
			return IsMouseOverMenuWindowArea(point);
		}

		private bool IsCommandUnderPoint(NCommand command, Point point)
		{
			if (command == null)
				return false;

			if (command.Visible == BoolState.True && command.Enabled == BoolState.True)
			{
				if (command.Bounds.Contains(point))
					return true;
			}

			return false;
		}

		private NCommand FindHoveredCommand(NMenuWindow menuWindow)
		{
			Point mousePos = MouseManager.MousePosition;
			// The cursor position is converted to client coordinates because command bounds are
			// compared in the menu's own coordinate space.
			mousePos = menuWindow.PointToClient(mousePos);

			foreach (NCommand command in menuWindow.Contents)
			{
				if (!command.IsVisible)
					continue;

				// Hidden and inactive commands are skipped; the first command in Contents order
				// whose bounds contain the point wins.
				if (command.Active == BoolState.False)
					continue;

				if (command.Bounds.Contains(mousePos))
					return command;
			}

			return null;
		}

		/// <summary>
		/// Selects the command under the mouse while the mouse is over this menu.
		/// </summary>
		private void UpdateHoverState()
		{
			if (!Visible || !IsMouseOverMenu(MouseManager.MousePosition))
				return;

			MouseManager.HoveringMenu = this;
			NCommand command = FindHoveredCommand(this);
			// IsCommandUnderPoint returns false for null, so the short-circuit keeps
			// command.Selected from being read when nothing is hovered. It also requires Visible
			// and Enabled to be True.
			if (IsCommandUnderPoint(command, PointToClient(MouseManager.MousePosition)) && !command.Selected)
				command.Select();
		}

		protected override void OnTimer(object sender, EventArgs e)
		{
			base.OnTimer(sender, e);
			// Polling on the timer keeps the hover selection current even when no mouse-move
			// arrives through the hook.
			UpdateHoverState();
		}

		protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
		{
			base.OnOpening(e);
			if (!e.Cancel)
				TrackPopup();
		}

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			// The handler is removed before base disposal so the global hook no longer calls into
			// a disposed window.
			HookManager.Instance.MouseMove -= OnHookMouseMove;
			base.Dispose(disposing);
		}
		#endregion
	}
}
