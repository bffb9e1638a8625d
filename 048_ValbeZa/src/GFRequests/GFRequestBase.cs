using ValbeZa.Helper;

using GF.Api.Subscriptions;

namespace GFRequests
{
  /// <summary>
  /// Holds a fixed id and a cancel flag that can be changed; Subscription is a public field with no
  /// checks.
  /// </summary>
  internal abstract class GFRequestBase : IRequest
  {
    public ISubscription Subscription;
    private readonly int id;
    private bool cancelled;

    public int Id => this.id;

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
