/*
 * Holds the broker workspace configurations and checks them. The list is checked first, then each
 * workspace's Files is passed to ThrowIfEmpty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class ValbeZaInitialWorkspaces
	{
		private List<ValbeZaBrokerWorkspaceConfiguration> _workspaces;

		/// <summary>
		/// XmlElement on a List maps each repeated workspace element to one item, with no wrapping
		/// list element.
		/// </summary>
		[XmlElement(ElementName = "workspace")]
		public List<ValbeZaBrokerWorkspaceConfiguration> Workspaces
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
			ValidationHelper.ThrowIfNull(Workspaces, "Workspaces", this);
			ValidationHelper.ThrowIfEmpty(Workspaces, "Workspaces", this);
			// ForEach stops at the first workspace whose check throws. The workspace itself is
			// passed as context.
			Workspaces.ForEach(delegate(ValbeZaBrokerWorkspaceConfiguration d)
			{
				ValidationHelper.ThrowIfEmpty(d.Files, "d.Files", d);
			});
		}
	}
}
