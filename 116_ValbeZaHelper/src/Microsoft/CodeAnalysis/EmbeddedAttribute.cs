/*
 * An empty, sealed, internal attribute class in the Microsoft.CodeAnalysis namespace.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
