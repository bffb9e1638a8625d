/*
 * Read-only description of a GUI component group: its id, name, description, color and a validity
 * flag.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IGuiComponentsGroup
    {
        int Id { get; }
        string Name { get; }
        string Description { get; }
        Color Color { get; }
        bool IsValid { get; }
    }
}
