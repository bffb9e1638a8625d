using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Base of the application's toolbar and menu commands.
	/// </summary>
	public class CommandBase : NCommand
	{
		public CommandBase()
		{
		}

		public CommandBase(NCommandProperties properties)
			: base(properties)
		{
		}
	}
}
