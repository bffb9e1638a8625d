/*
 * Base for per-type caches that map a key to a weakly referenced value created by the derived
 * class. GetCached creates the value on a miss and stores it only when it is not null. A dead
 * reference for the key triggers Clear, which, past CacheEntriesLimit calls, disposes the live
 * values and drops the dead entries. A CacheEntriesLimit of -1 turns caching off, and a new value
 * is created on every call.
 */
namespace ValbeZa.Helper.Cache
{
	using System;
	using System.Collections.Generic;

	public abstract class CacheBase<TDescendant, TKey, TValue> where TDescendant : class, new()
		where TValue : class
	{
		private static TDescendant global;
		protected abstract TValue CreateValue(TKey key);

		public static TDescendant GlobalInstance => global ??= new TDescendant();
        public int CacheEntriesLimit { get; set; }

        private Dictionary<TKey, WeakReference> cache;
		private int calls;

		public TValue GetCached(TKey key)
		{
			TValue value;

			// The cache dictionary also serves as the lock for Clear and Dispose.
			lock (this.cache)
			{
				value = this.GetOrCreate(key);
			}

			return value;
		}

		private TValue GetOrCreate(TKey key)
		{
			if (this.CacheEntriesLimit == -1)
				return this.CreateValue(key);
			WeakReference weakReference;
			if (this.cache.TryGetValue(key, out weakReference))
			{
				if (weakReference.IsAlive)
					return weakReference.Target as TValue;
				// Clear does its work only on every CacheEntriesLimit + 1 calls; with the default
				// 25, the 26th call disposes and prunes and resets the count.
				this.Clear();
			}

			TValue fromKey = this.CreateValue(key);
			if (fromKey != null)
				this.cache[key] = new WeakReference(fromKey);
			return fromKey;
		}

		public void Clear()
		{
			lock (this.cache)
			{
				++this.calls;
				if (this.calls <= this.CacheEntriesLimit)
					return;
				this.calls = 0;
				List<TKey> keyList = null;
				foreach (TKey key in this.cache.Keys)
				{
					if (this.cache[key].IsAlive)
						this.DisposeKey(key);
					else
						(keyList ?? (keyList = new List<TKey>())).Add(key);
				}

				if (keyList != null)
				{
					foreach (TKey key in keyList)
						this.cache.Remove(key);
				}
			}
		}

		public void Dispose()
		{
			lock (this.cache)
			{
				foreach (TKey key in this.cache.Keys)
				{
					if (this.cache[key].IsAlive)
						this.DisposeKey(key);
				}

				this.cache.Clear();
			}
		}

		protected virtual void DisposeKey(TKey key)
		{
			TValue target = this.cache[key].Target as TValue;
			if (target == null)
				return;
			this.DisposeValue(target);
		}

		protected virtual void DisposeValue(TValue value)
		{
		}

		protected CacheBase()
		{
			this.cache = new Dictionary<TKey, WeakReference>();
			this.CacheEntriesLimit = 25;
		}
	}
}
