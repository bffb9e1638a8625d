/*
 * Serves as a base for classes that walk window handles and act on the first one that fits. Each
 * handle goes through EnumWindowsCallback to the subclass's HandleWindow until one returns true.
 * Handled then stays true and later handles are skipped.
 */
using System;

namespace ValbeZa.Helper.Gui
{
    public abstract class
		GuiControlsNavigator
	{
		protected const int SwitchFieldTimeout = 500;

		protected const int StringCapacity = 256;

		/// <summary>
		/// Only EnumWindowsCallback sets this, and nothing resets it, so once a window is handled,
		/// a later pass on the same instance never calls HandleWindow again.
		/// </summary>
		public bool Handled
		{
			get;
			private set;
		} = false;

		/// <summary>
		/// Workflow:
		/// 1.) Start this Method with a started
		/// __and.Start( ProcessInfo, Timeout )__
		/// 2.) Implement __this.HandleWindow( IntPtr H )__.
		/// 3.) __Override__: Run()
		/// </summary>
		protected virtual void
			StartUp()
		{
		}

		/// <summary>
		/// Return true when the handle is the wanted window; false lets the next handle be tried.
		/// </summary>
		protected abstract bool
			HandleWindow( IntPtr handle );

		private bool
			EnumWindowsCallback( IntPtr handle, int parameter )
		{
			// With handles A, B and C where only B matches, HandleWindow runs for A and B, and C
			// is skipped.
			if ( Handled == false )
			{
				Handled = HandleWindow( handle );
			}

			return true;
		}

		public virtual bool
			Run()
		{
			return true;
		}

		protected static string
			GetCaption( IntPtr handle )
		{
			return default;
		}

        protected static string
			GetClassName( IntPtr handle )
		{
			return default;
		}

        protected static bool
			ActivateWindow( IntPtr handle )
		{
			return true;
		}

		protected static void
			SendStr2Wnd( IntPtr handle, string value )
		{
		}

		protected static void
			SendEnter2Wnd( IntPtr handle )
		{
		}

		protected static void
			SendTab2Wnd( IntPtr handle )
		{
		}

		protected static void
			SendShiftTab2Wnd( IntPtr handle )
		{
		}

		protected static void
			SendClose2Wnd( IntPtr handle )
		{
		}

        protected static void
            SendSpace2Wnd(IntPtr handle)
        {
        }

        protected void
			SendStringAndWait( IntPtr handle, string value )
		{
		}

		protected static void
			SendTabAndWait( IntPtr handle )
		{
		}

		protected static void
			SendEnterAndWait( IntPtr handle )
		{
		}

		protected static void
			SendShiftTabAndWait( IntPtr handle )
		{
		}

		protected static bool
			SelectStringInComboBoxAndWait( IntPtr handle, string value )
		{
			return true;
		}
	}
}
