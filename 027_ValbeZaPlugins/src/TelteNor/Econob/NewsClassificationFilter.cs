/*
 * Filter over news classifications: boolean switches select kinds of news, and two integer lists
 * hold main and sub classification codes. Equality and hash code look only at the two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins.TelteNor.Econob
{
	public class NewsClassificationFilter
	{
		/// <summary>
		/// The kinds of news the filter takes (by event, rating, revision, quarter and year change), each
		/// as forecast and as actual.
		/// </summary>
		public bool IsByEvent { get; set; }
		public bool IsByEventActual { get; set; }
		public bool IsByQoqChange { get; set; }
		public bool IsByQoqChangeActual { get; set; }
		public bool IsByRating { get; set; }
		public bool IsByRatingActual { get; set; }
		public bool IsByRevision { get; set; }
		public bool IsByRevisionActual { get; set; }
		public bool IsByYoyChange { get; set; }
		public bool IsByYoyChangeActual { get; set; }

		public List<int> Main { get; set; }
		public List<int> Sub { get; set; }
		
		public override bool Equals(object obj)
		{
			if (!(obj is NewsClassificationFilter other))
				return false;

			// Lists are compared element by element in order, and a null list counts as empty, so
			// null and an empty list match.
			return (Main ?? Enumerable.Empty<int>()).SequenceEqual(other.Main ?? Enumerable.Empty<int>())
				&& (Sub ?? Enumerable.Empty<int>()).SequenceEqual(other.Sub ?? Enumerable.Empty<int>());
		}
		public override int GetHashCode()
		{
			unchecked
			{
				// The hash starts at 17 and folds each element in as sum * 31 + element. For
				// example, [1, 2] gives 528 and then 16370. A null list hashes to 17, like an
				// empty one, which matches Equals.
				int mainHash = (Main ?? Enumerable.Empty<int>()).Aggregate(17, (sum, current) => sum * 31 + current);
				int subHash = (Sub ?? Enumerable.Empty<int>()).Aggregate(17, (sum, current) => sum * 31 + current);
				return (mainHash * 397) ^ subHash;
			}
		}
	}
}
