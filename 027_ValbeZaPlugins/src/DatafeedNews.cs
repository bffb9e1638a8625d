/*
 * Describes news items. NewsDescription is read-only and holds an item's headline, time,
 * securities, sources and categories, while NewsContent carries the body text, which can be
 * replaced. NewsDescription derives comma-separated Source and Category strings from the names of
 * its NewsSource and NewsCategory entries, which are simple id and name pairs.
 */
using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// This class describes a new item
    /// </summary>
    public class NewsDescription
    {
        private readonly long _id;
        private readonly DateTime _time;
        private readonly string _headline;
        /// <summary>
        /// The array references are kept as passed, so changes a caller later makes to these arrays
        /// show through the properties.
        /// </summary>
        private readonly string[] _securities;
        private readonly NewsSource[] _sources;
        private readonly NewsCategory[] _categories;
        private readonly bool _hasSubscription;

        public long Id
        {
            get { return _id; }
        }

        public DateTime Time
        {
            get { return _time; }
        }

        public string Headline
        {
            get { return _headline; }
        }

        public string[] Securities
        {
            get { return _securities; }
        }

        public NewsSource[] Sources
        {
            get { return _sources; }
        }

        public NewsCategory[] Categories
        {
            get { return _categories; }
        }

        /// <summary>The names of the item's sources, comma-separated.</summary>
        public string Source
        {
            // A null array gives an empty string, and an empty array also joins to an empty
            // string. For example, sources named A and B give "A, B".
            get { return _sources == null ? string.Empty : string.Join(", ", Array.ConvertAll(_sources, s => s.Name)); }
        }

        /// <summary>The names of the item's categories, comma-separated.</summary>
        public string Category
        {
            // Uses the same joining as Source: categories named X and Y give "X, Y".
            get { return _categories == null ? string.Empty : string.Join(", ", Array.ConvertAll(_categories, c => c.Name)); }
        }

        public bool HasSubscription
        {
            get { return _hasSubscription; }
        }

        public NewsDescription(long id, DateTime time, string headline, string[] securities, NewsSource[] sources, NewsCategory[] categories, bool hasSubscription)
        {
            this._id = id;
            this._time = time;
            this._headline = headline;
            this._securities = securities;
            this._sources = sources;
            this._categories = categories;
            // Only the references are assigned and nothing is validated, so any argument may be
            // null.
            _hasSubscription = hasSubscription;
        }
    }

    public class NewsCategory
    {
        private readonly long _id;
        private readonly string _name;

        public long Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public NewsCategory(long id, string name)
        {
            _id = id;
            _name = name;
        }
    }

    public class NewsSource
    {
        private readonly long _id;
        private readonly string _name;

        public long Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public NewsSource(long id, string name)
        {
            _id = id;
            _name = name;
        }
    }

    public class NewsContent
    {
        /// <summary>
        /// Unlike the other news types, this value can be replaced after construction through the
        /// Body setter.
        /// </summary>
        private string _body;

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public NewsContent(string body)
        {
            this._body = body;
        }
    }
}
