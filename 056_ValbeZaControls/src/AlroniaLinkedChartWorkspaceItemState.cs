/*
 * XML-serializable state of a linked chart workspace item: its expanded flag as an attribute and
 * its template as an element.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
	public class AlroniaLinkedChartWorkspaceItemState : WorkspaceItemState
	{
		private bool isExpanded;
		private TemplateItem template;

		[XmlAttribute]
		public bool IsExpanded
		{
			get { return isExpanded; }
			set { isExpanded = value; }
		}

		[XmlElement]
		public TemplateItem Template
		{
			get { return template; }
			set { template = value; }
		}

		public override Guid PluginId
		{
			// The plugin id is always the empty Guid.
			get { return System.Guid.Empty; }
		}
	}
}
