using System.ServiceModel.Description;

namespace ValbeZa.Helper
{
    /// <summary>
    /// The client credentials the main-service session's endpoint takes in place of the default ones
    /// (the session sets its certificate and the server certificate's check on them).
    /// </summary>
    public sealed class RDD6hzXFdZ2xEaQO1j : ClientCredentials
    {
        public RDD6hzXFdZ2xEaQO1j()
        {
        }

        RDD6hzXFdZ2xEaQO1j(RDD6hzXFdZ2xEaQO1j other) : base(other)
        {
        }

        protected override ClientCredentials CloneCore()
        {
            return new RDD6hzXFdZ2xEaQO1j(this);
        }
    }
}
