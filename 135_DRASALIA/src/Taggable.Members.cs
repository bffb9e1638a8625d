using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DRASALIA.Tags;

namespace DRASALIA
{
	public partial class Taggable
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// Default colours of the element's background and text.
		/// </summary>
		public ChartColors Background = new ChartColors();

		/// <summary>
		/// Whether the element is selected on its chart, as its OnSelect was last told.
		/// </summary>
		public bool IsSelected { get; set; }

		/// <summary>
		/// A named value kept on the element, or def when it has none.
		/// </summary>
		public T Get<T>(string key, T def)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : def;
		}

		public void Set(string key, object value)
		{
			values[key] = value;
		}

		/// <summary>
		/// The first tag of the type or of a type derived from it.
		/// </summary>
		public TTag GetTagByType<TTag>() where TTag : Tag
		{
			foreach (Tag t in (IList)Tags)
				if (t is TTag)
					return (TTag)t;
			return null;
		}
	}

	public class ChartColors
	{
		public Color ForeColor = Color.Gainsboro;
		public Color BackColor = Color.White;
	}
}
