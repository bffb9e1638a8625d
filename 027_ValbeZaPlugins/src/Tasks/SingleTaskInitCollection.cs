/*
 * Keyed collection whose entries pair a value with the task that produces it. The public
 * GetOrAddAsync overloads take a key, an asynchronous initializer and from zero to five typed
 * arguments for that initializer, and each returns a Task<TValue> the caller can await. The
 * private GetOrAddImplAsync takes the key with a parameterless initializer.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Tasks
{
	public class SingleTaskInitCollection<TKey, TValue>
	{
		/// <summary>
		/// Each entry pairs a TValue with a Task&lt;TValue&gt; under its TKey; Dictionary holds one
		/// entry per key and rejects null keys.
		/// </summary>
		private readonly Dictionary<TKey, Tuple<TValue, Task<TValue>>> _innerDict;

		//Returns task so can be awaited for complition
		public Task<TValue> GetOrAddAsync(TKey key, Func<Task<TValue>> initializer)
		{
			return default(Task<TValue>);
		}

		//First parameter in the parameters list have to be always the key
		public Task<TValue> GetOrAddAsync<T1>(TKey key, Func<T1, Task<TValue>> initializer, T1 val1)
		{
			return default(Task<TValue>);
		}

		public Task<TValue> GetOrAddAsync<T1, T2>(TKey key, Func<T1, T2, Task<TValue>> initializer, T1 val1, T2 val2)
		{
			return default(Task<TValue>);
		}

		public Task<TValue> GetOrAddAsync<T1, T2, T3>(TKey key, Func<T1, T2, T3, Task<TValue>> initializer, T1 val1, T2 val2, T3 val3)
		{
			return default(Task<TValue>);
		}

		public Task<TValue> GetOrAddAsync<T1, T2, T3, T4>(TKey key, Func<T1, T2, T3, T4, Task<TValue>> initializer, T1 val1, T2 val2, T3 val3, T4 val4)
		{
			return default(Task<TValue>);
		}

		public Task<TValue> GetOrAddAsync<T1, T2, T3, T4, T5>(TKey key, Func<T1, T2, T3, T4, T5, Task<TValue>> initializer, T1 val1, T2 val2, T3 val3, T4 val4, T5 val5)
		{
			return default(Task<TValue>);
		}

		private async Task<TValue> GetOrAddImplAsync(TKey key, Func<Task<TValue>> initializer)
		{
			return default(TValue);
		}
	}
}
