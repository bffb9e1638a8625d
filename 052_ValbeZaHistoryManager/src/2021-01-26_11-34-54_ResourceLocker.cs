/*
 * Hands out one recursion-capable reader/writer lock per identifier. The lock is created on first
 * request and dropped from the dictionary once its reference count reaches zero and nobody holds
 * or waits on it. LockForRead and LockForWrite get the lock through GetResource, which counts a
 * reference, and wrap it in a ResourceUnlocker together with this locker. Entering and leaving go
 * through LockResource and UnlockResource, and the latter gives the reference back. Lock creation
 * and removal are serialized on _resources and counts on _referenceCounts; where both are held,
 * _resources is always taken first. ResourceLockerEx2 is a separate monitor-based table that
 * grants an identifier to one initiator at a time, waiting with a timeout and woken by a pulse on
 * release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValbeZa.HistoryManager
{
    internal class ResourceLocker<TResourceIdentificator> : IResourceLocker where TResourceIdentificator : class
    {
        /// <summary>
        /// The untyped interface entry points cast the identifier to TResourceIdentificator, so an
        /// identifier of another type throws InvalidCastException before any lock is touched.
        /// </summary>
        void IResourceLocker.LockResource(object identificator, bool lockForRead, ReaderWriterLockSlim resource) =>
            LockResource((TResourceIdentificator)identificator, lockForRead, resource);

        void IResourceLocker.UnlockResource(object identificator, bool unlockFromRead, ReaderWriterLockSlim resource) =>
            UnlockResource((TResourceIdentificator)identificator, unlockFromRead, resource);

        /// <summary>
        /// One lock object per live identifier, with keys compared through TResourceIdentificator's
        /// own Equals and GetHashCode; guarded by locking the dictionary itself.
        /// </summary>
        private readonly Dictionary<TResourceIdentificator, ReaderWriterLockSlim> _resources =
            new Dictionary<TResourceIdentificator, ReaderWriterLockSlim>();

        /// <summary>
        /// Passes true as the read flag along with the lock from GetResource, so the reference is
        /// already counted when the unlocker is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceUnlocker LockForRead(TResourceIdentificator identificator) =>
            new ResourceUnlocker(
                this, identificator, true, GetResource(identificator));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceUnlocker LockForWrite(TResourceIdentificator identificator) =>
            new ResourceUnlocker(
                this, identificator, false, GetResource(identificator));

        /// <summary>
        /// How many holders each identifier has, as its lockers count them.
        /// </summary>
        private readonly Dictionary<TResourceIdentificator, int> _referenceCounts =
            new Dictionary<TResourceIdentificator, int>();

        /// <summary>
        /// The read and write happen under one monitor; GetReferenceCount takes the same monitor
        /// again, which Monitor allows on the same thread. An unknown identifier goes from 0 to 1.
        /// </summary>
        public void IncrementReferenceCount(TResourceIdentificator identificator)
        {
            lock (_referenceCounts)
                _referenceCounts[identificator] = GetReferenceCount(identificator) + 1;
        }

        /// <summary>
        /// Only positive counts are stored: 1 becomes 0 and the entry is removed, and an unknown
        /// identifier computes -1 and the Remove does nothing.
        /// </summary>
        public void DecrementReferenceCount(TResourceIdentificator identificator)
        {
            lock (_referenceCounts)
            {
                var count = GetReferenceCount(identificator) - 1;
                if (count > 0)
                    _referenceCounts[identificator] = count;
                else
                    _referenceCounts.Remove(identificator);
            }
        }

        /// <summary>
        /// Identifiers without an entry report 0.
        /// </summary>
        public int GetReferenceCount(TResourceIdentificator identificator)
        {
            lock (_referenceCounts)
                return _referenceCounts.TryGetValue(identificator, out var count) ? count : 0;
        }

        /// <summary>
        /// Counting under the _resources monitor means UnlockResource, which removes under the same
        /// monitor, cannot drop the lock between this lookup and the caller's enter. Every caller
        /// gets the same object while the entry lives, and SupportsRecursion lets a thread re-enter
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReaderWriterLockSlim GetResource(TResourceIdentificator identificator)
        {
            lock (_resources)
            {
                // Counted until its release, so the lock stays in the dictionary while it is about to be taken.
                IncrementReferenceCount(identificator);
                if (_resources.TryGetValue(identificator, out var resource))
                    return resource;

                resource = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
                _resources.Add(identificator, resource);

                return resource;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LockResource(TResourceIdentificator identificator, bool lockForRead, ReaderWriterLockSlim resource)
        {
            // Sums current readers and all waiters; the assertion, active in debug builds only,
            // expects the lock to be idle before this thread enters it.
            var countLocks = resource.CurrentReadCount + resource.WaitingReadCount +
                             resource.WaitingUpgradeCount + resource.WaitingWriteCount;
            Debug.Assert(countLocks == 0);

            // Blocks without a timeout until the read or write lock is granted.
            if (lockForRead)
                resource.EnterReadLock();
            else
                resource.EnterWriteLock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnlockResource(TResourceIdentificator identificator, bool unlockFromRead, ReaderWriterLockSlim resource)
        {
            // Released on the lock object it was taken on.
            if (unlockFromRead)
                resource.ExitReadLock();
            else
                resource.ExitWriteLock();

            var countLocks = resource.CurrentReadCount + resource.WaitingReadCount +
                             resource.WaitingUpgradeCount + resource.WaitingWriteCount;
            Debug.Assert(countLocks == 0);

            // The decrement, the check and the removal happen under the same monitor GetResource
            // uses, so no new holder can be counted between them.
            lock (_resources)
            {
                DecrementReferenceCount(identificator);
                if (GetReferenceCount(identificator) == 0 && resource.CurrentReadCount == 0 && resource.WaitingReadCount == 0 && resource.WaitingUpgradeCount == 0 &&
                    resource.WaitingWriteCount == 0)
                {
                    // Nobody holds or is about to take it: the next request for this identifier gets a fresh lock.
                    _resources.Remove(identificator);
                }
            }
        }
    }

    /// <summary>
    /// Grants each identifier to one initiator at a time, using this instance as the Monitor for
    /// both the table and the wait/pulse signalling. A second request from the owning initiator
    /// returns true without adding anything, so there is no nesting count and one UnlockResource
    /// releases it.
    /// </summary>
    public class ResourceLockerEx2<TResourceIdentificator, TLockInitiator> where TResourceIdentificator : class
    {
        private class ResourceData
        {
            public TLockInitiator LockInitiator;
            public bool LockForRead;
        }

        private readonly Dictionary<TResourceIdentificator, ResourceData> _resources =
            new Dictionary<TResourceIdentificator, ResourceData>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LockResource(TResourceIdentificator identificator, TLockInitiator initiator)
        {
            // The default wait is 3000 ms.
            const int lockTimeout = 3 * 1000;

            return LockResource(identificator, initiator, lockTimeout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LockResource(TResourceIdentificator identificator, TLockInitiator initiator, int timeout)
        {
            // A zero or negative timeout throws instead of failing at once.
            if (timeout <= 0)
                throw new ArgumentOutOfRangeException(nameof(timeout), timeout,
                    $"Should be greater than 0 ({{{nameof(timeout)}}}).");

            // The deadline is fixed once here; the monitor entry and every wait below use only the
            // time that remains until it.
            var giveUpTime = DateTime.UtcNow + TimeSpan.FromMilliseconds(timeout);

            // Returns false if even the monitor cannot be acquired before the deadline.
            if (Monitor.TryEnter(this, giveUpTime - DateTime.UtcNow) == false)
                return false;

            try
            {
                var retakeCount = 0;
                // Repeats while some entry exists for the identifier and the deadline has not
                // passed.
                while (_resources.TryGetValue(identificator, out var resource) && DateTime.UtcNow < giveUpTime)
                {
                    // The owner asking again gets true at once.
                    if (Equals(resource.LockInitiator, initiator))
                        return true;

                    // Monitor.Wait releases the monitor and takes it back before returning. The
                    // loop gives up when time runs out, when a wait times out, or when the
                    // identifier is still held after five wake-ups. For example, the sixth wake-up
                    // with retakeCount at 5 returns false.
                    while (_resources.TryGetValue(identificator, out var resource1) &&
                           Equals(resource1.LockInitiator, initiator) == false)
                    {
                        var remaining = giveUpTime - DateTime.UtcNow;
                        if (remaining > TimeSpan.Zero && Monitor.Wait(this, remaining) && retakeCount < 5)
                        {
                            ++retakeCount;
                            continue;
                        }

                        return false;
                    }
                }

                // Reached when no entry remains, so this initiator becomes the owner.
                _resources.Add(identificator, new ResourceData
                {
                    LockInitiator = initiator,
                    LockForRead = false,
                });

                return true;
            }
            finally
            {
                // Releases the monitor on every return and exception path of the try block.
                Monitor.Exit(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnlockResource(TResourceIdentificator identificator, TLockInitiator initiator)
        {
            // Waits up to 3000 ms for the monitor; the result is only asserted in debug builds.
            var res1 = Monitor.TryEnter(this, 3000);
            Debug.Assert(res1);

            var removedResource = _resources.Remove(identificator);
            Debug.Assert(removedResource);

            // Wakes one thread blocked in LockResource, which rechecks the table after it gets the
            // monitor back.
            Monitor.Pulse(this);
            Monitor.Exit(this);
        }
    }

}
