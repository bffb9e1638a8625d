using System;

namespace ValbeZa.Helper
{
    public class RequestEventArgs : EventArgs
    {
        public RequestEventArgs(IRequest request)
        {
            Request = request;
        }

        public IRequest Request { get; }
    }
}
