/*
 * Event data pairing a GUI component group with the change made to it; both values are fixed at
 * construction and exposed read-only, so every handler sees the same pair.
 */
using System;

namespace ValbeZa.Plugins
{
    public class GuiComponentsGroupEventArgs : EventArgs
    {
        private readonly IGuiComponentsGroup group;
        private readonly ChangeAction action;

        public GuiComponentsGroupEventArgs(IGuiComponentsGroup group, ChangeAction action)
        {
            this.group = group;
            this.action = action;
        }
        
        public IGuiComponentsGroup Group
        {
            get
            {
                return this.group;
            }
        }

        public ChangeAction Action
        {
            get
            {
                return this.action;
            }
        }
    }
}
