using System;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Raised when a workspace item is asked for something its kind does not allow (the tab chart
    /// group's tabs and state).
    /// </summary>
    [Serializable]
    internal class WorkspaceException : Exception
    {
        public WorkspaceException(string message)
            : base(message)
        {
        }
    }
}
