/*
 * This is a memberless marker for classes, and Inherited = false means subclasses of a marked
 * class are not marked.
 */
using System;

namespace ValbeZa.Plugins
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class FakeDatafeedManagerAttribute : Attribute
    {
    }
}
