/*
 * Provides a sharing source with fixed identity values: Id is -1 and Name is null. Its one
 * asynchronous check asks a REST service whether the current user may share into it. The other
 * operations return null directly.
 */
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Helper;
using ValbeZa.Plugins.ZendaRia.Misc;
using System.Collections.Generic;
using ValbeZa.Core.Url;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

internal sealed class SharingSource : SharingSourceBase
{
    public override SharingSourceType Type
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return SharingSourceType.ThisNinjnorneTixClient; }
    }

    public override long Id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return -1; }
    }

    public override string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return null; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Task<bool> CanReceiveFromAsync()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override async Task<bool> CanShareIntoAsync()
    {
        // Sends an anonymous object holding the session's user id and the credentials package to
        // the URL from BaseUrl, and awaits the response.
        var a = await ZendaRia.GetService<RestService>().ExecuteAsync(new
        {
            UserId = SessionProperties.Instance.UserId,
            Package = ZendaRia.CREDENTIALS.Package
        }, new BaseUrl().CanAskNCJournalAndShareNCJournalTo);
        // The result is true only for a non-null response with status 200 OK. A null response, or
        // a status such as 403 or 500, gives false.
        return a != null && HttpStatusCode.OK == a.StatusCode;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Task<IEnumerable<ISharedData>> GetSharedDataAsync()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Task ShareDataAsync(ISharedContent a)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Task<long> SharePostAsync(ZendaRiaPostContent a)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Task ShareCommentAsync(ZendaRiaPostContent a, long b)
    {
        return null;
    }
}
