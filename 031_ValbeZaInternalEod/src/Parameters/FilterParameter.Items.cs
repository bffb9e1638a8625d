using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ValbeZa.Internal.Eod.Parameters
{
	/// <summary>
	/// The parameter as a list to pick from: "none" (its default value) first, then its other values.
	/// </summary>
	public abstract partial class FilterParameter
	{
		/// <summary>
		/// The id of the value picked, or null while the default is set; null resets it.
		/// </summary>
		public string ValueChanged
		{
			get { return IsDefault ? null : GetValueId(); }
			set
			{
				if (value == null)
					Reset();
				else
					SetValueById(value);
			}
		}

		/// <summary>
		/// The default value as an item without id, then one item a value, by the id SetValueById takes.
		/// </summary>
		public List<AlroniaItem> GetItemsList()
		{
			var items = new List<AlroniaItem> { new AlroniaItem(null, DefaultValue.DisplayName) };
			items.AddRange(Values.Where(v => !v.Equals(DefaultValue))
				.Select(v => new AlroniaItem(v.Id ?? v.SortIndex?.ToString(CultureInfo.InvariantCulture), v.DisplayName)));
			return items;
		}

		/// <summary>
		/// The index-th value after the default.
		/// </summary>
		public AlroniaItem GetItem(int index)
		{
			return GetItemsList()[index + 1];
		}
	}
}
