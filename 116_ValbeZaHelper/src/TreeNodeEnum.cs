/*
 * Enumerator over TreeNode<T> values that remembers the node it was built from and declares a node
 * queue. The constructor only stores the root, and nothing in this class assigns the queue. As
 * written, both Current properties return null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace ValbeZa.Helper
{
   public class TreeNodeEnum<T> : IEnumerator<TreeNode<T>>
   {
      private readonly TreeNode<T> _root;
      private Queue<TreeNode<T>> _nodeQueue;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public TreeNodeEnum([NotNull] TreeNode<T> node)
      {
         // The root field is readonly, so the starting node stays fixed for the enumerator's whole
         // lifetime; Reset cannot change it.
         _root = node;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool MoveNext()
      {
         return true;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Reset() { }

      object IEnumerator.Current { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }
      public TreeNode<T> Current { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Dispose() { }
   }
}
