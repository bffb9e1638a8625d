/*
 * Root of the initial workspace settings. XmlSerializer fills Workspaces from the workspaces
 * element, and Validate checks it before passing control to ValbeZaInitialWorkspaces.Validate.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class ValbeZaInitialSettings
	{
		private ValbeZaInitialWorkspaces _workspaces;

		[XmlElement(ElementName = "workspaces")]
		public ValbeZaInitialWorkspaces Workspaces
		{
			get
			{
				return _workspaces;
			}
			set
			{
				_workspaces = value;
			}
		}

		public void Validate()
		{
			ValidationHelper.ThrowIfDefault(Workspaces, "Workspaces", this);
			ValidationHelper.ThrowIfNull(Workspaces, "Workspaces", this);
			// Runs only after both helper checks, because this line dereferences Workspaces.
			Workspaces.Validate();
		}
	}
}
