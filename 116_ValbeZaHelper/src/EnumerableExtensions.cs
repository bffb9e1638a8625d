using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Ordinal comparison: "B" sorts before "a" because ordering is by character code, not
        /// culture.
        /// </summary>
        public static readonly System.StringComparer DefStringComparer = StringComparer.Ordinal;

        /// <summary>
        /// Returns true if the enumerable is empty (no items),
        /// false if there are any items.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        /// <summary>
        /// It is similar to <see cref="Enumerable.ToDictionary{TSource,TKey}(IEnumerable{TSource},Func{TSource,TKey})"/>, only difference is that it will
        /// handle if there are duplicates, and it will add values of
        /// duplicate key to the list of the original key.
        /// </summary>
        public static Dictionary<TKey, List<TValue>> ToItemsDictionary<TKey, TValue>
            (this IEnumerable<TValue> collection, Func<TValue, TKey> keySelector)
        {
            var dict = new Dictionary<TKey, List<TValue>>();

            // PerformAction copies the source to a list first, so the source is enumerated exactly
            // once.
            collection.PerformAction(item =>
            {
                var key = keySelector(item);

                // A repeated key appends to the existing list rather than throwing as ToDictionary
                // does.
                if (!dict.ContainsKey(key))
                    dict[key] = new List<TValue>();

                dict[key].Add(item);
            });

            return dict;
        }

        /// <summary>
        /// Converts the specified array of source objects into hash set of keys specified as parameter.  It eliminates duplicate key.
        /// <param name="collection">The source collection which will provide the objects included in the new set</param>
        /// <param name="keySelector">Key selector predicate which will be stored as key in the set</param>
        /// <typeparam name="TKey">Type of the key of resulting set</typeparam>
        /// <typeparam name="TValue">Type of the object which will provide the TKey</typeparam>
        /// <returns>Set of unique keys</returns>
        /// </summary>
        public static HashSet<TKey> ToHashSet<TKey, TValue>
            (this IEnumerable<TValue> collection, Func<TValue, TKey> keySelector)
        {
            var dict = new HashSet<TKey>();

            // HashSet.Add ignores keys already present, so duplicates collapse to one entry.
            collection.PerformAction(item => dict.Add(keySelector(item)));

            return dict;
        }

        public static int IndexOf<TValue>(this IEnumerable<TValue> collection, Predicate<TValue> predicate)
        {
            var i = 0;

            // Any stops at the first match, so i counts the items seen up to and including it;
            // e.g. a match at the third item leaves i at 3 and returns 2.
            return collection.Any(item =>
            {
                i++;
                return predicate(item);
            })
            ? --i
            : -1;
        }

        public static int IndexOf<TValue>(this IEnumerable<TValue> collection, Predicate<TValue> predicate, int defaultValue)
        {
            var i = 0;

            // Same counting as the overload above; only the no-match result differs.
            return collection.Any(item =>
            {
                i++;
                return predicate(item);
            })
            ? --i
            : defaultValue;
        }

        public static TValue GetByIndex<TValue>(this IEnumerable<TValue> collection, int index)
        {
            // Count walks the whole sequence once before the second walk below, so a source that
            // yields different items each time can disagree between the two walks.
            if (index >= collection.Count())
                throw new ArgumentException("Index is outside the bounds of the source data.");

            using (var e = collection.GetEnumerator())
            {
                // The bounds check above means an empty sequence never reaches this point.
                if (e.MoveNext())
                {
                    while (--index >= 0 && e.MoveNext()) ;
                }

                return e.Current;
            }
        }

        /// <summary>
        /// Executes itemAction for each item in the enumerable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <param name="action"> The itemAction which will be called for each element in the enumerable  </param>
        public static void PerformAction<T>(this IEnumerable<T> collection, Action<T> action)
        {
            // ToList materialises the whole sequence before any action runs, so an action that
            // changes the source does not disturb the walk.
            collection.ToList().ForEach(action);
        }

        /// <summary>
        /// Sorts the elements of a collection using aplhanumeric comparer.
        /// </summary>
        /// <typeparam name="T">The type of the elements of source.</typeparam>
        /// <param name="collection">A collection to sort.</param>
        /// <param name="selector">keySelector</param>
        /// <returns>An System.Linq.IOrderedEnumerable sorted accordinaly.</returns>
        public static IOrderedEnumerable<T> OrderBy<T>(this IEnumerable<T> collection, Func<T, string> selector)
        {
            // These overloads take a string key and force ordinal order, not culture-aware order.
            return collection.OrderBy(selector, StringComparer.Ordinal);
        }

        public static IOrderedEnumerable<T> OrderByDescending<T>(this IEnumerable<T> collection, Func<T, string> selector)
        {
            return collection.OrderByDescending(selector, StringComparer.Ordinal);
        }

        public static IOrderedEnumerable<T> ThenBy<T>(this IOrderedEnumerable<T> collection, Func<T, string> selector)
        {
            return collection.ThenBy(selector, StringComparer.Ordinal);
        }

        public static IOrderedEnumerable<T> ThenByDescending<T>(this IOrderedEnumerable<T> collection, Func<T, string> selector)
        {
            return collection.ThenByDescending(selector, StringComparer.Ordinal);
        }
        /// <summary>
        /// Returns true if the collection is growing, false if collection is falling
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="isStrictlyGrowing"></param>
        /// <returns></returns>
        public static bool IsGrowing<T>(this IEnumerable<T> collection, bool isStrictlyGrowing = false) where T : IComparable<T>
        {
            // A true flag makes equal neighbours count as out of order; the whole sequence is
            // checked.
            return collection.IsInOrder(DataSortOrder.Ascending, (x, y) => isStrictlyGrowing && x.CompareTo(y) == 0 ? -1 : x.CompareTo(y));
        }

        /// <summary>
        /// Returns true if the collection is falling, false if collection is growing
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="isStrictlyFalling"></param>
        /// <returns></returns>
        public static bool IsFalling<T>(this IEnumerable<T> collection, bool isStrictlyFalling = false) where T : IComparable<T>
        {
            // As in IsGrowing, a true flag makes equal neighbours count as out of order.
            return collection.IsInOrder(DataSortOrder.Descending, (x, y) => isStrictlyFalling && x.CompareTo(y) == 0 ? 1 : x.CompareTo(y));
        }

        /// <summary>
        /// Returns true if the collection is in order
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="sortOrder"></param>
        /// <param name="numOfElementsToCheck"></param>
        /// <returns></returns>
        public static bool IsInOrder<T>(this IEnumerable<T> collection, DataSortOrder sortOrder, Func<T, T, int> comparer, int numOfElementsToCheck = 0)
        {
            using (var e = collection.GetEnumerator())
            {
                // An empty or single-item collection counts as in order.
                if (!e.MoveNext())
                    return true; // empty collection

                var prev = e.Current;
                var remainingElementToCheck = numOfElementsToCheck;

                // Zero means no limit; a positive n lets n pairs through before the post-decrement
                // fails, e.g. 2 checks items 1-2 and 2-3.
                while (e.MoveNext() && (numOfElementsToCheck == 0 || remainingElementToCheck-- > 0))
                {
                    if (!(IsPairInOrder(sortOrder, prev, e.Current, comparer)))
                        return false;

                    prev = e.Current;
                }

                return true;
            }
        }

        /// <summary>
        /// Asserts in debug builds that the collection is in order
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="sortOrder"></param>
        /// <param name="comparer"></param>
        /// <param name="numOfElementsToCheck"></param>
        [Conditional("DEBUG")]
        public static void EnsureIsInOrder<T>(this IEnumerable<T> collection, DataSortOrder sortOrder, Func<T, T, int> comparer, int numOfElementsToCheck = 0)
        {
            // The whole call, including the walk, is removed from non-DEBUG builds.
            Debug.Assert(collection.IsInOrder(sortOrder, comparer, numOfElementsToCheck));
        }

        private static bool IsPairInOrder<T>(DataSortOrder sortOrder, T previous, T current, Func<T, T, int> comparer)
        {
            switch (sortOrder)
            {
                case DataSortOrder.Ascending:
                    // Equal neighbours pass, so this check is non-strict.
                    return comparer(current, previous) >= 0;

                case DataSortOrder.Descending:
                    return comparer(current, previous) <= 0;

                default:
                    // Any other order cannot be checked and always throws.
                    throw new ArgumentException("We need to know if the collection is sorted asc or desc in order to know if it is in the correct order");
            }
        }

        /// <summary>
        /// Returns the last count items as new IEnumerable<T>
        /// WARNING: USE WITH CAUTION! Might lead to performance problems
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static IEnumerable<T> TakeLast<T>(this IEnumerable<T> source, int count)
        {
            // Reverse buffers the whole source, so memory and time grow with the full length, not
            // with count.
            return source.Reverse().Take(count).Reverse();
        }

        /// <summary>
        /// Traverses tree in pre-order algorithm using DFS (stack) approach
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="root"></param>
        /// <param name="childrenSelector"></param>
        /// <param name="visitor"></param>
        public static void PreOrderDFT<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T> visitor)
        {
            var stack = new Stack<T>();
            // A null root is still pushed and handed to the visitor.
            stack.Push(root);

            while (stack.Count > 0)
            {
                var nextItem = stack.Pop();

                visitor(nextItem);

                // Children are pushed in order and popped in reverse, so siblings are visited
                // last-to-first.
                foreach (var item in childrenSelector(nextItem))
                    stack.Push(item);
            }
        }

        /// <summary>
        /// Traverses tree in post-order algorithm using DFS (stack) approach. 
        /// Note, visitor function is executed only after the leaf node is reached
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="root"></param>
        /// <param name="childrenSelector"></param>
        /// <param name="visitor"></param>

        public static void PostOrderDFT<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T> visitor)
        {
            var stack = new Stack<T>();
            var output = new Stack<T>();
            stack.Push(root);

            while (stack.Count > 0)
            {
                var nextItem = stack.Pop();

                // Pushing onto a second stack and popping it at the end puts every child ahead of
                // its parent.
                output.Push(nextItem);

                foreach (var item in childrenSelector(nextItem))
                    stack.Push(item);
            }

            // No node is visited until the whole tree has been walked.
            while (output.Count > 0)
                visitor(output.Pop());
        }

        /// <summary>
        /// Traverses tree in BFT algorithm using BFS (queue) approach
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="root"></param>
        /// <param name="childrenSelector"></param>
        /// <param name="visitor"></param>
        public static void BFT<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T> visitor)
        {
            // The wrapper returns true for every node, so the walk never stops early.
            BFT(root, childrenSelector, x => { visitor(x); return true; });
        }

        /// <summary>
        /// Traverses tree in BFT algorithm using BFS (queue) approach
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="root"></param>
        /// <param name="childrenSelector"></param>
        /// <param name="visitor"></param>
        public static void BFT<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Func<T, bool> visitor)
        {
            var queue = new Queue<T>();
            queue.Enqueue(root);

            while (queue.Count > 0)
            {
                var nextItem = queue.Dequeue();

                // A false result stops the walk at once; children of this node and any queued
                // nodes are skipped.
                if (!visitor(nextItem))
                    return;

                foreach (var item in childrenSelector(nextItem))
                    queue.Enqueue(item);
            }
        }

        /// <summary>
        /// Traverses tree in BFT algorithm using BFS (queue) approach, looking for specified item
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="root"></param>
        /// <param name="childrenSelector"></param>
        /// <param name="visitor"></param>
        public static T BFS<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Predicate<T> visitor)
        {
            // Stays default(T) when nothing matches, so a match equal to default(T) cannot be told
            // apart from no match.
            T found = default(T);

            BFT(root, childrenSelector, x =>
            {
                if (visitor(x))
                {
                    found = x;
                    // Returning false ends the traversal at the first match in breadth order.
                    return false;
                }

                return true;
            });

            return found;
        }

        /// <summary>
        /// Converts collection into tree structure, based on parent-child predicate.
        /// 
        /// Use this method only to get the subsets of large collections! Otherwise performance of
        /// this algorithm don't scale well with the growth of collection size.
        /// 
        /// Tree structure currently follows Family Tree implementation. That is, each node has 
        /// Parent and Children properties, and based on the parent-child predicate, collection is
        /// divided into adult nodes, children nodes, and childless nodes. 
        /// 
        /// Adult nodes are those that have parents, as well as children
        /// Childless nodes are those that don't have parent, nor children.
        ///
        /// Every adult node is a child of another adult node, except those who are considered
        /// as a root node of a tree.
        /// Childless nodes are all root nodes in the tree. Since they haven't children nor parents,
        /// tree is constructed of single root node.
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="isChild"></param>
        public static TreeNode<T> BuildTree<T>(this IEnumerable<T> source, Func<T, T, bool> isChild)
        {
            // Items are dictionary keys, so they need stable equality and hashing, and a null item
            // throws on insert.
            var nodes = new Dictionary<T, TreeNode<T>>();

            // first put every item as a child of itself
            source.ToList().ForEach(item =>
                nodes[item] = nodes.ContainsKey(item) ? nodes[item] : new TreeNode<T>(item));

            // now match parents and children. Note, all roots will have default(T) as their parent
            source.ToList().ForEach(item =>
            {
                // Each item scans every node and, for each candidate, every node again, so cost
                // grows with the cube of the item count.
                var root = nodes
                    .Select(x => (parent: x.Key, parentChildren: x.Value))
                    .LastOrDefault(x => isChild(item, x.parent) && !nodes.Any(y => isChild(x.parent, y.Key)));

                // A default root tuple has a default parent, so value-type items with default(T)
                // take no part in matching here.
                if (root.parent != null && nodes.ContainsKey(root.parent) && item != null)
                {
                    // An item found as its own parent gets no link, which avoids a self cycle.
                    if (EqualityComparer<T>.Default.Equals(item, root.parent))
                    {
                        return;
                    }

                    nodes[root.parent].AddChild(nodes[item]);
                    nodes[item].Parent = nodes[root.parent];
                }
            });

            // OrderBy puts false before true, so a root is returned ahead of any node with a
            // parent; empty input gives null.
            return nodes.Values.OrderBy(x => x.Parent != null).FirstOrDefault();
        }


        /// <summary>
        /// Performs a full outer join on two collections.  This is identical to a left join, 
        /// but any results in <paramref name="b"/> that never occurred in <paramref name="a"/> 
        /// are also output with default values for <paramref name="a"/>
        ///
        /// If a selection is not found in the other collection, you can specify what it should default to using the left/right parameters.
        /// In most cases, you will accept the default unless you need something specific.
        /// </summary>
        /// <typeparam name="TA">Type of elements in a.</typeparam>
        /// <typeparam name="TB">Type of elements in b.</typeparam>
        /// <typeparam name="TKey">Type of field to join on.</typeparam>
        /// <typeparam name="TResult">Type of </typeparam>
        /// <param name="a">The first (or "left" table) table in the join.</param>
        /// <param name="b">The second (or "right" table) table in the join.</param>
        /// <param name="selectKeyA">A function that returns the key selector.</param>
        /// <param name="selectKeyB">A function that returns the key selector.</param>
        /// <param name="projection">Projection.</param>
        /// <param name="defaultA">Default A element, defaults to null/0.</param>
        /// <param name="defaultB">Default B element, defaults to null/0.</param>
        /// <param name="cmp">Comparer for E, optional.</param>
        /// <returns>Full outer join of <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static IEnumerable<TResult> FullOuterJoin<TA, TB, TKey, TResult>(
            this IEnumerable<TA> a,
            IEnumerable<TB> b,
            Func<TA, TKey> selectKeyA,
            Func<TB, TKey> selectKeyB,
            Func<TA, TB, TKey, TResult> projection,
            TA defaultA = default,
            TB defaultB = default,
            IEqualityComparer<TKey> cmp = null
        )
        {
            // The same comparer is used for both lookups and the key set, so they all agree on
            // which keys match.
            cmp = cmp ?? EqualityComparer<TKey>.Default;
            var alookup = a.ToLookup(selectKeyA, cmp);
            var blookup = b.ToLookup(selectKeyB, cmp);

            // A key present on both sides appears only once in the result key set.
            var keys = new HashSet<TKey>(alookup.Select(p => p.Key), cmp);
            keys.UnionWith(blookup.Select(p => p.Key));

            // Keys with several matches on each side give every pairing; e.g. 2 left and 3 right
            // items for one key give 6 results.
            var join = from key in keys
                       from xa in alookup[key].DefaultIfEmpty(defaultA)
                       from xb in blookup[key].DefaultIfEmpty(defaultB)
                       select projection(xa, xb, key);

            // The join runs lazily, and the projection runs again on each enumeration.
            return join;
        }

        /// <summary>
        /// Converts enumerable of bytes to string, while preserving their order
        /// </summary>
        /// <param name="bytes">Stream of bytes</param>
        /// <returns>Stream of bytes formatted in hexadecimal string</returns>
        public static string ToHexString(this IEnumerable<byte> bytes)
        {
            // Two lowercase hex digits per byte, so bytes 0x0A, 0xFF give "0aff".
            return bytes.Aggregate(new StringBuilder(), (sb, next) => sb.Append(next.ToString("x2"))).ToString();
        }

        /// <summary>
        /// Thread safe version of <see cref="Enumerable.ToDictionary{TSource,TKey,TElement}(IEnumerable{TSource},Func{TSource,TKey},Func{TSource,TElement})" />
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TElement"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <param name="elementSelector"></param>
        /// <returns></returns>
        public static Dictionary<TKey, TElement> ToDictionarySafe<TSource, TKey, TElement>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector,
            Func<TSource, TElement> elementSelector)
        {
            // The lock only excludes other code locking the same source object; writers that never
            // lock it are not held back.
            lock (source)
            {
                return source.Aggregate(new Dictionary<TKey, TElement>(), (dict, elm) =>
                {
                    // Indexer assignment means a later duplicate key overwrites the earlier value
                    // instead of throwing.
                    dict[keySelector(elm)] = elementSelector(elm);
                    return dict;
                });
            }
        }

        /// <summary>
        /// Thread safe version of <see cref="Enumerable.ToDictionary{TSource,TKey}(IEnumerable{TSource},Func{TSource,TKey})"/>
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <returns></returns>
        public static Dictionary<TKey, TSource> ToDictionarySafe<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector)
        {
            // Re-entering the lock in the overload is allowed because C# locks are reentrant on
            // the same thread.
            lock (source)
            {
                return source.ToDictionarySafe(keySelector, x => x);
            }
        }
    }
}
