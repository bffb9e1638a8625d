/*
 * Indicator that signals through a Load event.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface IDelayedOutputIndicator : IIndicator
    {
        event EventHandler Load;
    }
}
