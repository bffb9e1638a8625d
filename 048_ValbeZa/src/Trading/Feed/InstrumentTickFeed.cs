/*
 * Holds one instrument's contract, a start-to-end time window, a caller-supplied state object and
 * a tick list, all as public readonly fields.
 */
using GF.Api.Contracts;
using GF.Api.Subscriptions;
using GF.Api.Subscriptions.Ticks;
using System;
using System.Collections.Generic;

#pragma warning disable CS1591

// ReSharper disable once CheckNamespace
namespace Trading.Feed
{
    internal sealed class InstrumentTickFeed : InitializerBase
    {
        public readonly ValbeZa.Plugins.Instrument Instrument;
        public readonly DateTime StartTime;
        public readonly DateTime EndTime;
        public readonly object State;
        public readonly IContract Contract;
        /// <summary>
        /// Readonly fixes only the list reference; ticks can still be added to or removed from the
        /// list.
        /// </summary>
        public readonly List<Tick> Ticks;
    }
}
