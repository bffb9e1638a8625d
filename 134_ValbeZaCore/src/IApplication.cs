using System;
using System.Diagnostics;

namespace ValbeZa.Core
{
    /// <summary>
    /// The program's own actions on the desktop.
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// Opens the folder in the desktop's file browser; false when it can't be opened.
        /// </summary>
        bool TryOpenFolder(string folder);
    }

    public partial class ACore
    {
        public bool TryOpenFolder(string folder)
        {
            try
            {
                Process.Start(folder);
                return true;
            }
            catch (Exception exception)
            {
                Log?.InfoException("Core", exception);
                return false;
            }
        }
    }
}
