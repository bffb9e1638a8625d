/*
 * Types an API response whose payload is a list of shared signals, through the Signal alias.
 */
using System.Collections.Generic;
using BO6FhHdrCCtiTMKm6ZC;
using ApiResponses;
using Signal = ValbeZa.ZendaRia.ZendaRiaServices.Models.Signals.ZendaRiaSharedSignal;

namespace App.Signals.Lists
{
	internal class SignalListResponse : ApiResponse<List<Signal>> { }
}
