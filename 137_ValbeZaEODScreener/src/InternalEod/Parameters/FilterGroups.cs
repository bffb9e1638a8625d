using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;
using static ValbeZa.Internal.Eod.ScreenerApi.ApiHelper;
using static ValbeZa.EODScreener.Properties.Resources;
using Resources = ValbeZa.Internal.Eod.Parameters.Resources;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    /// <summary>
    /// Base class for all Filter Group.
    /// </summary>
    /// <seealso cref="System.Collections.Generic.IEnumerable{ValbeZa.Internal.Eod.Parameters.FilterParameter}" />
    internal abstract class FilterParametersGroup : IEnumerable<FilterParameter>
    {
		/// <summary>
		/// The filter parameters
		/// </summary>
        private readonly List<FilterParameter> _filterParameters = new List<FilterParameter>();

		/// <summary>
		/// Gets the name of the group. It is the group type name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
        public virtual string Name
        {
            // The runtime type name is used, so every FilterGroupGeneral instance reports the same
            // Name whatever display name it was given. Renaming a group class changes its Name.
            get { return GetType().Name; }
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public abstract string DisplayName { get; }

		/// <summary>
		/// Gets the name of the parameter by.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns></returns>
        public FilterParameter GetParameterByName(string name)
        {
            // Equals here is ordinal and case-sensitive, so "floatshort" does not find
            // "FloatShort". The first match in insertion order wins if names repeat, and null
            // comes back when nothing matches. A parameter whose Name is null throws here instead
            // of being skipped.
            return this.FirstOrDefault(p => p.Id.Equals(name));
        }

		/// <summary>
		/// Resets this instance.
		/// </summary>
        public void Reset()
        {
            // Each parameter is reset in insertion order. A group with no parameters does nothing.
            foreach (var filterParameter in _filterParameters)
            {
                filterParameter.Reset();
            }
        }
		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can be used to iterate through the collection.
		/// </returns>
        public IEnumerator<FilterParameter> GetEnumerator()
		{
			// This enumerates the live list, so adding parameters while enumerating throws.
			return _filterParameters.GetEnumerator();
		}
		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator forwards to the generic one, so both walk the same list.
			return GetEnumerator();
		}
		/// <summary>
		/// Inits the paramters for group.
		/// </summary>
		/// <param name="paramsInGroup">The parameters in group.</param>
		protected void InitParamters4Group(IEnumerable<FilterParameter> paramsInGroup)
        {
            // Null entries are dropped, so callers may pass optional parameters that resolve to
            // null. A null sequence itself throws. Calling this again appends rather than
            // replaces, so duplicates are kept and enumeration follows insertion order.
            _filterParameters.AddRange(paramsInGroup.Where(p => p != null));
        }
    }

	/// <summary>
	/// Filter Group General.
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupGeneral : FilterParametersGroup
	{
		/// <summary>
		/// The group name
		/// </summary>
		private readonly string _groupName;

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupGeneral" /> class.
		/// </summary>
		/// <param name="groupName">Name of the group.</param>
		/// <param name="parameters">The parameters.</param>
		public FilterGroupGeneral(string groupName, params FilterParameter[] parameters)
        {
            // This stored name feeds only DisplayName and is not checked, so it may be null or
            // empty.
            _groupName = groupName;
            // A null params array passed explicitly would throw inside InitParamters4Group.
            // Calling with no arguments gives an empty group.
            InitParamters4Group(parameters);
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName { get { return _groupName; } }
    }

	/// <summary>
	/// Filter Group Location.
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupLocation : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupLocation" /> class.
		/// </summary>
		public FilterGroupLocation()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            // The location group is titled with the Geography resource text.
            get { return Resources.Geography; }
        }
    }

	/// <summary>
	/// Filter Group Volume.
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupVolume : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupVolume" /> class.
		/// </summary>
		public FilterGroupVolume()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            // FG_Volume is bound from the static import of the Properties Resources class, not
            // from the aliased Resources.
            get { return FG_Volume; }
        }
    }

	/// <summary>
	/// Filter Group Misc.
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupMisc : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupMisc" /> class.
		/// </summary>
		public FilterGroupMisc()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            // The display text comes from the aliased Parameters Resources class.
            get { return Resources.Miscellaneous; }
        }
    }

	/// <summary>
	/// Filter Group Earnings.
	/// </summary>
	internal sealed class FilterGroupEarnings : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupEarnings" /> class.
		/// </summary>
		public FilterGroupEarnings()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            get { return Resources.Earnings; }
        }
    }

	/// <summary>
	/// Filter Group Price.
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupPrice : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupPrice" /> class.
		/// </summary>
		public FilterGroupPrice()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            get { return Resources.Price; }
        }
    }

	/// <summary>
	/// Filter Group Sales.
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupSales : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupSales" /> class.
		/// </summary>
		public FilterGroupSales()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            // FG_Sales is bound from the static import of the Properties Resources class, unlike
            // the Resources.* titles.
            get { return FG_Sales; }
        }
    }

	/// <summary>
	/// Filter Group Return
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupReturn : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupReturn" /> class.
		/// </summary>
		public FilterGroupReturn()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            get { return Resources.Return; }
        }
    }

	/// <summary>
	/// Filter Group Ratios Return
	/// </summary>
	/// <seealso cref="ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersGroup" />
	internal sealed class FilterGroupRatios : FilterParametersGroup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupRatios" /> class.
		/// </summary>
		public FilterGroupRatios()
        {
        }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName
        {
            // The ratios group is titled with the FinancialRatios resource text.
            get { return Resources.FinancialRatios; }
        }
    }
}
