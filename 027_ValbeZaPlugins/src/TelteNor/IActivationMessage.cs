/*
 * An activation message that carries only a details string.
 */
namespace ValbeZa.Plugins.TelteNor
{
public interface IActivationMessage
{
string Details { get; }
}
}
