/*
 * Hands out read and write locks for whole datafeeds and for single history resources within them,
 * each wrapped in a Disposables that the caller releases. Resource locks first take a read lock on
 * the owning datafeed, so a datafeed write lock and any resource lock of that datafeed cannot be
 * held together.
 */
using System;

namespace ValbeZa.HistoryManager
{
    internal sealed class DbLocker
    {
        private readonly ResourceLocker<string> _datafeedLocker = new ResourceLocker<string>();
        private readonly ResourceLocker<HistoryResource> _resourceLocker = new ResourceLocker<HistoryResource>();

        public Disposables LockDatafeedForRead(Guid datafeedId)
        {
            var indexLock = _datafeedLocker.LockForRead(datafeedId.ToString());

            var indexKey = datafeedId.ToString();
            // Read locks also raise a reference count on the same key, and the decrement is passed
            // into the returned Disposables so the count follows the lock's lifetime.
            _datafeedLocker.IncrementReferenceCount(indexKey);
            return new Disposables(indexLock, () => _datafeedLocker.DecrementReferenceCount(indexKey));
        }

        public Disposables LockDatafeedForWrite(Guid datafeedId)
        {
            // Write locks take no reference count.
            var cookie = _datafeedLocker.LockForWrite(datafeedId.ToString());
            return new Disposables(cookie);
        }

        public Disposables LockResourceForRead(HistoryResource resource)
        {
            var indexLock = _datafeedLocker.LockForRead(resource.DatafeedId.ToString());
            var resourceLock = _resourceLocker.LockForRead(resource);
            var indexKey = resource.DatafeedId.ToString();

            // Both counts are raised only after both locks are held, and they are lowered together
            // by one action.
            _datafeedLocker.IncrementReferenceCount(indexKey);
            _resourceLocker.IncrementReferenceCount(resource);

			return new Disposables(indexLock, resourceLock, () =>
			{
				_datafeedLocker.DecrementReferenceCount(indexKey);
				_resourceLocker.DecrementReferenceCount(resource);
			});
        }

        public Disposables LockResourceForWrite(HistoryResource resource)
        {
            // The datafeed is locked only for read, so writes to different resources of one
            // datafeed do not exclude each other at the datafeed level.
            var indexLock = _datafeedLocker.LockForRead(resource.DatafeedId.ToString());
            var writeLock = _resourceLocker.LockForWrite(resource);
            return new Disposables(indexLock, writeLock);
        }
    }
}
