using System;
using System.Collections.Generic;

namespace velroria
{
	/// <summary>
	/// The plain symbol list: comma-separated symbols, kept sorted and without repeats. A symbol may carry
	/// the legacy "!" (book) or "@" (volume) prefix, which ContainsSymbol looks through.
	/// </summary>
	internal class SymbolList : ISymbolList
	{
		protected SortedDictionary<string, string> _entries = new SortedDictionary<string, string>(StringComparer.Ordinal);
		protected bool _changed;

		public string Symbols
		{
			get { return string.Join(",", new List<string>(_entries.Values).ToArray()); }
			set
			{
				string previous = Symbols;
				_entries.Clear();
				AddSymbols(value);
				_changed = previous != Symbols;
			}
		}

		public bool IsEmpty { get { return _entries.Count == 0; } }

		public bool HasChanged { get { return _changed; } set { _changed = value; } }

		public void AddSymbols(string symbols)
		{
			if (string.IsNullOrEmpty(symbols))
				return;
			foreach (string item in symbols.Split(','))
			{
				string entry = item.Trim().ToUpperInvariant();
				if (entry.Length == 0)
					continue;
				if (!_entries.ContainsKey(entry))
				{
					_entries.Add(entry, entry);
					_changed = true;
				}
			}
		}

		public bool ContainsSymbol(string symbol)
		{
			if (string.IsNullOrEmpty(symbol))
				return false;
			symbol = symbol.ToUpperInvariant();
			return _entries.ContainsKey(symbol) || _entries.ContainsKey("!" + symbol) || _entries.ContainsKey("@" + symbol);
		}

		/// <summary>Takes the other list's symbols and returns the symbols added or removed, comma-separated.</summary>
		public string ApplyNewList(ISymbolList newList, bool discardChanges)
		{
			SymbolList next = new SymbolList();
			next.Symbols = newList.Symbols;
			List<string> diff = new List<string>();
			foreach (string entry in _entries.Keys)
				if (!next._entries.ContainsKey(entry))
					diff.Add(entry);
			foreach (string entry in next._entries.Keys)
				if (!_entries.ContainsKey(entry))
					diff.Add(entry);
			_entries = next._entries;
			_changed = diff.Count > 0;
			return string.Join(",", diff.ToArray());
		}
	}
}
