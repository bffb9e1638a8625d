using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValmeTor.PreferenceManager
{
    /// <summary>
    /// Base holder for the escort objects of one analyzer session. Entries are stored as object, so
    /// subclasses filter them by interface.
    /// </summary>
    public class EscortManager
    {
        private readonly ICore m_Core;
        protected readonly char[] CommaSeparator = { ',' };
        internal List<object> escorts; //List of all available escorts for analyzersession
        protected const string EntryPrefix = "Entry_";
        protected const string ManualEscortName = "ManualMode";
        protected const string TargetPrefix = "Target_";
        protected const string StopPrefix = "Stop_";
        protected const char CopySeparator = '^';

        public EscortManager(ICore core)
        {
            m_Core = core;
            escorts = new List<object>();
        }

        /// <summary>
        /// Looks up an escort script by name among the API's indicator types whose name starts with
        /// the prefix, for example "Stop_". Returns null for the manual mode name or when nothing
        /// matches.
        /// </summary>
        public IEscortBase GetEscortObject(string path, string prefix, string escortName)
        {
            IEscortBase escortObj = null;

            // strip out prefixes
            if(string.Equals(escortName, ManualEscortName, StringComparison.InvariantCultureIgnoreCase) == false)
            {
                var escort = escortName.StartsWith(prefix) ? escortName.Substring(prefix.Length) : escortName;
                // escortName must contain a comma after the prefix is removed; otherwise IndexOf
                // returns -1 and Substring throws outside the try block. For example,
                // "Stop_Src.Name,3" gives "Src.Name".
                var fullEscortName = escort.Substring(0, escort.IndexOf(","));
                try
                {
                    // Search object-type only among the escort types of the given kind
                    var objs = Core.ApiManager.Indicator.Where(t => typeof(IEscortBase).IsAssignableFrom(t) && t.Name.StartsWith(prefix));
                    foreach(var obj in objs)
                    {
                        var cc = Activator.CreateInstance(obj) as IEscortBase;
                        var name = $"{obj.Namespace}.{obj.Name}";
                        // Later matches overwrite earlier ones, so the last matching script wins.
                        if(cc != null && name.Equals(fullEscortName, StringComparison.CurrentCultureIgnoreCase))
                            escortObj = cc;
                    }
                }
                catch(Exception ex)
                {
                    // Errors during the lookup are shown to the user rather than thrown, and the
                    // method then returns null.
                    MessageBox.Show($"Could not locate escortobject {escortName} \n" + ex);
                }
            }

            return escortObj;
        }

        /// <summary>
        /// EscortList is never null, so this always equals escorts.Count.
        /// </summary>
        public virtual int Count() => EscortList != null ? EscortList.Count : 0;

        public IEscortBase GetEscortObject(string escortName)
        {
            // search for all relevant objects and compare with given escort Name
            return escorts.OfType<IEscortBase>().FirstOrDefault(swho => swho.ToString() == escortName);
        }

        public object GetEscort(int index) => escorts[index];

        /// <summary>
        /// The escorts as IEscortBase, in the order they were added.
        /// </summary>
        public List<IEscortBase> List => escorts.OfType<IEscortBase>().ToList();

        /// <summary>
        /// True when no escort of this manager goes by the given display name yet.
        /// </summary>
        protected bool Check4EscortName(string escortName) => !EscortList.Contains(escortName);

        /// <summary>
        /// Adds this manager's escorts to the given list, skipping those already in it.
        /// </summary>
        public void GetEScriptList(ref List<object> list)
        {
            foreach(var escort in escorts)
                if(!list.Contains(escort))
                    list.Add(escort);
        }

        public void RemoveEscort(object escort) =>
        // helper for ColumnBuilder to remove selected escort
            escorts.Remove(escort);

        /// <summary>
        /// A fresh list is built on each read, so changes to it do not reach the escorts.
        /// </summary>
        public List<string> EscortList
        {
            get
            {
                var list = new List<string>();
                escorts.ForEach(s => list.Add(s.ToString()));
                return list;
            }
        }

        protected ICore Core => m_Core;

        /// <summary>
        /// Shallow copy: the new manager shares the same escort objects. The cast throws if an
        /// entry is not an IEscortBase.
        /// </summary>
        public virtual EscortManager Clone()
        {
            var cln = new EscortManager(Core);
            escorts.ForEach(s => cln.escorts.Add((IEscortBase)s));
            return cln;
        }
    }
}
