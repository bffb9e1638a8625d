/*
 * Shared base for GF requests, holding the request id, a cancellation flag and the related
 * subscription.
 */
using ValbeZa.Helper;

using GF.Api.Subscriptions;

namespace GFRequests
{
  internal abstract class GFRequestBase : IRequest
  {
    public ISubscription Subscription;
    private int id;
    private bool cancelled;

    /// <summary>
    /// Both the id and the cancellation flag remain writable after construction.
    /// </summary>
    public int Id
    {
      get => this.id;
      set => this.id = value;
    }

    public bool IsCancelled
    {
      get => this.cancelled;
      set => this.cancelled = value;
    }

    protected GFRequestBase(int id)
    {
      this.id = id;
    }
  }
}
