using System.Collections.Generic;

namespace ValbeZa.Controls.Emulation
{
    /// <summary>
    /// The top windows the emulated controls are shown in, in the order they were first named; an
    /// emulated control keeps its window's index.
    /// </summary>
    internal static class PublishedInstances
    {
        private static readonly List<object> Instances = new List<object>();

        /// <summary>
        /// The index of <paramref name="instance"/>, which is published first if it is new; -1 for null.
        /// </summary>
        public static int IndexOf(object instance)
        {
            if (instance == null)
                return -1;
            lock (Instances)
            {
                var index = Instances.IndexOf(instance);
                if (index >= 0)
                    return index;
                Instances.Add(instance);
                return Instances.Count - 1;
            }
        }
    }
}
