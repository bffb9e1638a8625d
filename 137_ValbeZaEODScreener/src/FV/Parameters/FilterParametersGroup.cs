/*
 * Holds a named, ordered list of filter parameters that subclasses fill once, through
 * InitParamters4Group in their constructors. The group enumerates the parameters in insertion
 * order, finds one by name, and resets them all to their defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal abstract class FilterParametersGroup : IEnumerable<FilterParameter>
    {
        public abstract string DisplayName { get; }

        /// <summary>
        /// Only space characters are removed from the display name, so "Price Move" becomes
        /// "PriceMove".
        /// </summary>
        public virtual string Name { get { return DisplayName.Replace(" ", ""); } }

        private readonly List<FilterParameter> _parameters = new List<FilterParameter>();

        public FilterParameter GetParameterByName(string name)
        {
            // Returns the first parameter whose name matches exactly, case included, or null when
            // none does.
            return _parameters.Find(p => p.Name.Equals(name, StringComparison.InvariantCulture));
        }

        public void Reset()
        {
            _parameters.ForEach(p => p.Value = p.DefaultValue);
        }

        #region Implement Interface: IEnumerable<FilterParameter>
        public IEnumerator<FilterParameter> GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }
        #endregion

        protected void InitParamters4Group(IEnumerable<FilterParameter> paramsInGroup)
        {
            if (paramsInGroup == null) return;
            foreach (FilterParameter p in paramsInGroup)
            {
                // Each name is checked against the parameters added so far, including earlier ones
                // from this same call. On a clash, the parameters already added stay in the list.
                if (_parameters.Exists(param => param.Name == p.Name))
                {
                    throw new ApplicationException(string.Format("Duplicate Name \"{0}\" found in Filter Parameters.", p.Name));
                }

                _parameters.Add(p);
            }
        }

    }
}
