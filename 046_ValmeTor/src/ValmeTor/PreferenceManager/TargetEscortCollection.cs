using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValmeTor.PreferenceManager
{
    public partial class TargetEscortCollection
    : EscortManager
    {
        public TargetEscortCollection() : base(null)
        {
        }

        // Return newest statistic paramset in the list
        private static ITargetBase RefineStatisticParamset(string[] values, IEnumerable<ITargetBase> coll)
        {
            // This method takes a structured name and checks if it is an statistical object. If Yes,
            // it looks for other objects with the same name and returns the newest one. We always use the parameter
            // values from the newest object in the statistic

            ITargetBase newestStatObj = null;
            // Any value that is not an integer maps to -1 and makes the method return null. For
            // example, {"10","x"} gives null, while {"10","20"} gives [10,20]. A real parameter of
            // -1 is rejected in the same way.
            var intParams = values.Select(s => int.TryParse(s, out var x) ? x : -1);
            if(intParams.Any(s => s == -1))
                return null;

            // Turned into an array once, so the deferred query is not re-run for every element in
            // the comparison below.
            var intArray = intParams.ToArray();
            // Query collection and return the element with the largest creationdate (the statistic
            // result name and creation date stand on no escort interface, so they are read late-bound)
            newestStatObj = coll.Where(s => ((IEnumerable<int>)((dynamic)s).GetResultName().Parameters).SequenceEqual(intArray)).OrderByDescending(s => (DateTime)((dynamic)s).GetCreationDate()).FirstOrDefault() as ITargetBase;

            return newestStatObj;
        }

        /// <summary>
        /// Adds eobj only when it is not null and "session.escort" passes the name check; returns
        /// the same list.
        /// </summary>
        private List<object> AddTargetEscort(string escortName, AnalyzerSession session, ITargetBase eobj, List<object> list)
        {
            if(eobj != null)
            {
                var displayName = $"{session.GetSessionName()}.{escortName}";
                if(Check4EscortName(displayName))
                    list.Add(eobj);
            }

            return list;
        }

        /// <summary>
        /// Passes this list by reference so the other collection can add its escorts into it.
        /// </summary>
        public void Combine(TargetEscortCollection otherCollection)
        {
            // Combine Target escortlist with given list ("Metric Generator" scripts, current active analyzer)
            otherCollection.GetEScriptList(ref escorts);
        }

        /// <summary>
        /// Deep copy: each ITargetBase is cloned, and entries of any other type are dropped from
        /// the copy.
        /// </summary>
        public override EscortManager Clone()
        {
            var cln = new TargetEscortCollection();

            escorts.ForEach(s =>
            {
                if(s is ITargetBase obj)
                    cln.escorts.Add(obj.CloneEscort());
            }
            );

            return cln;
        }

        public ITargetBase GetEscort(string escortName)
        {
            if(base.GetEscortObject(escortName) is ITargetBase obj)
                return obj;

            return null;
        }

        public new ITargetBase GetEscort(int index)
        {
            if(base.GetEscort(index) is ITargetBase obj)
                return obj;

            return null;
        }
    }
}
