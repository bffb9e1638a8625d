/*
 * Saves IApiBase items into TAState and restores them, with an optional member filter and equality
 * checks between two states or an item and a state.
 */
using System;
using System.Reflection;

namespace ValbeZa.Plugins
{
    public interface ITASerializator
    {
        bool Equals(TAState state1, TAState state2);
        bool EqualsByParameters(IApiBase item, TAState state);
        TAState Save(IApiBase item);
        TAState Save(IApiBase item, Func<object, MemberInfo, bool> filter);
        IApiBase Restore(TAState state);
    }
}
