using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Threading;

namespace ValbeZa.Plugins.ValbeZaGlobals
{
    /// <summary>
    /// Runs WMI queries one at a time. A query that WMI can't answer (no WMI service, as under Mono)
    /// gives null.
    /// </summary>
    public static class WmiSemaphore
    {
        private static readonly SemaphoreSlim Semaphore = new SemaphoreSlim(1, 1);

        public static WmiQueryResult RunQuery(string query)
        {
            Semaphore.Wait();
            try
            {
                using (var searcher = new ManagementObjectSearcher(query))
                {
                    var collection = searcher.Get();
                    return new WmiQueryResult(collection, collection.Cast<ManagementBaseObject>().ToList());
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                Semaphore.Release();
            }
        }
    }

    /// <summary>
    /// The objects a WMI query returned; disposing releases them.
    /// </summary>
    public sealed class WmiQueryResult : IEnumerable<ManagementBaseObject>, IDisposable
    {
        private readonly ManagementObjectCollection _collection;
        private readonly List<ManagementBaseObject> _objects;

        internal WmiQueryResult(ManagementObjectCollection collection, List<ManagementBaseObject> objects)
        {
            _collection = collection;
            _objects = objects;
        }

        public IEnumerator<ManagementBaseObject> GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _collection.Dispose();
        }
    }
}
