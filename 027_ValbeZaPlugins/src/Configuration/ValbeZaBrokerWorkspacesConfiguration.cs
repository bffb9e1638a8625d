/*
 * Binds repeated "workspace" XML elements to a list of workspace configurations. The elements sit
 * directly under the parent, with no wrapping element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaBrokerWorkspacesConfiguration
	{
		private List<ValbeZaBrokerWorkspaceConfiguration> _workspaces;

		[XmlElement("workspace")]
		public List<ValbeZaBrokerWorkspaceConfiguration> Workspaces
		{
			get{ return _workspaces; }
			set { _workspaces = value; }
		}
	}
}
