// Stand-in for the Nevron UI toolkit: the arguments of a command's owner-drawn paint event.
using System;

namespace Nevron.UI.WinForm.Controls
{
	public class DrawCommandEventArgs : EventArgs
	{
	}
}
