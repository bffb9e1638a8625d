/*
 * Keys a sequence of Uris by position and joins stored page strings into one text. BuildPageText
 * concatenates pages in ascending key order; LoadPage throws unless a state's attempt count
 * selects a stored Uri equal to that state's endpoint.
 */
namespace Subscriptions;

using System.Collections.Generic;
using Endpoints;
using System.Linq;
using System;
using Com.Lmax.Api;
internal class PageSubscriber
{
    private readonly SortedList<int, Uri> pageUris;

    private readonly SortedList<int, string> pages = new();

    private readonly ISession session;

    public PageSubscriber(ISession session, IEnumerable<Uri> uris)
    {
        // Keys are zero-based positions, so uris [a, b] become 0→a and 1→b.
        pageUris = new SortedList<int, Uri>(uris.Select((Uri uri, int idx) => new { uri = uri, idx = idx }).ToDictionary(e => e.idx, e => e.uri));
        this.session = session;
    }

#pragma warning disable CA1822 // Mark members as static
    public string BuildPageText(Func<bool> shouldContinue)
#pragma warning restore CA1822 // Mark members as static
    {
        // With no pages stored, the result is the empty string.
        return pages.Aggregate(string.Empty, (string current, KeyValuePair<int, string> pair) => current + pair.Value);
    }

    private void LoadPage(EndpointState state)
    {
        if (!pageUris.ContainsKey(state.Attempts))
        {
            throw new Exception();
        }

        Uri uri = pageUris[state.Attempts];
        if (uri != state.Endpoint)
        {
            throw new Exception();
        }
    }
}
