/*
 * Disposable control that asks to be moved through an event and can block user moves.
 */
using System;

namespace ValbeZa.Plugins
{
    public partial interface IFloatableControl : IDisposable
    {
        event RequestToMove RequestChangeLocation;

        bool AllowUserToMove { get; set; }
    }
}
