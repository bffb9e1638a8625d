/*
 * Root object of a saved workspace for XmlSerializer: a Version number written as an XML
 * attribute, one state for the GUI item, and a list of plug-in item states. Each property is a
 * plain get and set over its backing field with no checks or defaults, so PluginItems stays null
 * until a caller assigns a list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.GuiManager
{
    public class Workspace
    {
        private int version;
        [XmlAttribute]
        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { version = value; }
        }

        private WorkspaceItemState guiItem;
        public WorkspaceItemState GuiItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return guiItem; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { guiItem = value; }
        }

        private List<BaseWorkspaceItemState> pluginItems;
        public List<BaseWorkspaceItemState> PluginItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pluginItems; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pluginItems = value; }
        }
    }
}
