/*
 * Turns a value into display text; T is contravariant, so an IFormatter<object> can be used where
 * an IFormatter<string> is expected.
 */
namespace ValbeZa.Plugins.Formatters
{
    public interface IFormatter<in T>
    {
        string ToFormattedString(T value);
    }
}
