using System.Drawing;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A floatable control asks its host to move it to a new location.
    /// </summary>
    public delegate void RequestToMove(object sender, Point location);
}
