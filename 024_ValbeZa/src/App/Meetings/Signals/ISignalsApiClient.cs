/*
 * Declares a disposable API client for signals: sharing one signal to a set of social channels
 * with a boolean result, and reading signal pages or shared signals by optional page number and
 * last id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Signals;
using SignalsPages;

namespace App.Meetings.Signals
{
    internal interface ISignalsApiClient : ApiClientBases.IApiClientBase, IDisposable
    {
        Task<bool> ShareSignalAsync(ISharedSignal signal, IEnumerable<ISocialChannel> channels);
        Task<SignalsPage> GetSignalsPage(int? page = null, long? lastId = null);
        Task<IEnumerable<ZendaRiaSharedSignal>> GetSharedSignals(int? page = null, long? lastId = null);
        Task<IEnumerable<ZendaRiaSharedSignal>> GetSharedSignalsSince(long? lastId);
    }
}
