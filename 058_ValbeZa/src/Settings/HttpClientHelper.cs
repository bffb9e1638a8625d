using System;
using System.Collections.Specialized;
using System.Text;
using System.Threading;
using EquityResearch;

namespace Settings
{

    internal sealed class HttpClientHelper
    {
        private static readonly object _processLock;

        private static string _cachedToken;

        private static DateTime _cachedTokenTime;

        public void BeginDownloadString(Uri uri, NameValueCollection headers, AsyncCallback callback, object o)
        {
            Func<object> createResult = delegate
            {
                return (object)null;
            };
            BeginAsyncOperation(createResult, callback, o);
        }

        public void BeginUploadData(Uri uri, NameValueCollection headers, byte[] body, AsyncCallback o, object s)
        {
            Func<object> createResult = delegate
            {
                return (object)null;
            };
            BeginAsyncOperation(createResult, o, s);
        }

        public void BeginDownloadData(Uri uri, int count, AsyncCallback callback, object o)
        {
            Func<object> result = delegate
            {
                return (object)null;
            };
            BeginAsyncOperation(result, callback, o);
        }

        public string EndDownloadString(IAsyncResult ar, Encoding encoding)
        {
            AsyncOperationResult result = (AsyncOperationResult)ar;
            result.Complete();
            if (result.GetError() != null)
            {
                throw result.GetError();
            }
            return (string)result.GetResult();
        }

        public EquityResearchResponse EndGetResponse(IAsyncResult ar)
        {
            AsyncOperationResult result = (AsyncOperationResult)ar;
            result.Complete();
            if (result.GetError() != null)
            {
                throw result.GetError();
            }
            return (EquityResearchResponse)result.GetResult();
        }

        private static void BeginAsyncOperation(Func<object> createResult, AsyncCallback callback, object o)
        {
            AsyncOperationResult result = new AsyncOperationResult(o);
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    result.SetResult(createResult());
                }
                catch (Exception error)
                {
                    result.SetError(error);
                }
                finally
                {
                    callback?.Invoke(result);
                }
            });
        }

        static HttpClientHelper()
        {
            _processLock = new object();
        }

        private sealed class AsyncOperationResult : IAsyncResult
        {
            private readonly object _asyncState;

            private ManualResetEvent _handle;

            private readonly object _syncRoot;

            private bool _isCompleted;

            private object _result;

            private Exception _error;

            public AsyncOperationResult(object asyncState)
            {
                _asyncState = asyncState;
                _syncRoot = new object();
            }

            public object AsyncState
            {
                get
                {
                    return _asyncState;
                }
            }

            public bool CompletedSynchronously
            {
                get
                {
                    return false;
                }
            }

            public bool IsCompleted
            {
                get
                {
                    lock (_syncRoot)
                    {
                        return _isCompleted;
                    }
                }
                private set
                {
                    lock (_syncRoot)
                    {
                        _isCompleted = value;
                        if (value && _handle != null)
                        {
                            _handle.Set();
                        }
                    }
                }
            }

            public object GetResult()
            {
                lock (_syncRoot)
                {
                    return _result;
                }
            }

            public void SetResult(object value)
            {
                lock (_syncRoot)
                {
                    _result = value;
                    IsCompleted = true;
                }
            }

            public Exception GetError()
            {
                lock (_syncRoot)
                {
                    return _error;
                }
            }

            public void SetError(Exception error)
            {
                lock (_syncRoot)
                {
                    _error = error;
                    IsCompleted = true;
                }
            }

            public WaitHandle AsyncWaitHandle
            {
                get
                {
                    lock (_syncRoot)
                    {
                        if (_handle == null)
                        {
                            _handle = new ManualResetEvent(_isCompleted);
                        }
                        return _handle;
                    }
                }
            }

            public void Complete()
            {
                while (!IsCompleted)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
