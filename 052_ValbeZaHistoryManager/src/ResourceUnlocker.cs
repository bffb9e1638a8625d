using System;
using System.Threading;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// A resource locker whatever its identifiers' type.
    /// </summary>
    internal interface IResourceLocker
    {
        void LockResource(object identificator, bool lockForRead, ReaderWriterLockSlim resource);

        void UnlockResource(object identificator, bool unlockFromRead, ReaderWriterLockSlim resource);
    }

    /// <summary>
    /// Holds a resource's lock from its creation to its disposal.
    /// </summary>
    internal sealed class ResourceUnlocker : IDisposable
    {
        private readonly IResourceLocker _locker;
        private readonly object _identificator;
        private readonly bool _forRead;
        private readonly ReaderWriterLockSlim _resource;

        public ResourceUnlocker(IResourceLocker locker, object identificator, bool forRead, ReaderWriterLockSlim resource)
        {
            _locker = locker;
            _identificator = identificator;
            _forRead = forRead;
            _resource = resource;
            locker.LockResource(identificator, forRead, resource);
        }

        public void Dispose()
        {
            _locker.UnlockResource(_identificator, _forRead, _resource);
        }
    }

    /// <summary>
    /// Releases what it holds in reverse order: locks are disposed, actions run.
    /// </summary>
    internal sealed class Disposables : IDisposable
    {
        private readonly object[] _parts;

        public Disposables(params object[] parts)
        {
            _parts = parts;
        }

        public void Dispose()
        {
            for (var i = _parts.Length - 1; i >= 0; i--)
            {
                if (_parts[i] is IDisposable disposable)
                    disposable.Dispose();
                else
                    (_parts[i] as Action)?.Invoke();
            }
        }
    }
}
