/*
 * Generic tree node holding a readonly tag, a settable parent link and a list of children exposed
 * read-only. The class is enumerable as TreeNode<T> values, but as written both GetEnumerator
 * methods return null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace ValbeZa.Helper
{
   public class TreeNode<T> : IEnumerable<TreeNode<T>>
   {
      private TreeNode<T> _parent;
      [NotNull]
      private readonly List<TreeNode<T>> _children;
      private readonly T _tag;

      public T Tag { [MethodImpl(MethodImplOptions.NoInlining)] get { return _tag; } }

      public TreeNode<T> Parent
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return _parent; }

         [MethodImpl(MethodImplOptions.NoInlining)]
         set { _parent = value; }
      }

      /// <summary>
      /// Exposed as IReadOnlyCollection, so outside code gets Count and enumeration but no Add;
      /// children come only through AddChild.
      /// </summary>
      public IReadOnlyCollection<TreeNode<T>> Children { [MethodImpl(MethodImplOptions.NoInlining)] get { return _children; } }

      /// <summary>
      /// Internal, so only this assembly adds children. It appends without setting the child's
      /// Parent or rejecting null or duplicate nodes, so the caller sets Parent itself to keep both
      /// links consistent.
      /// </summary>
      internal void AddChild(TreeNode<T> child)
      {
         _children.Add(child);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public TreeNode([NotNull] T tag)
      {
         _tag = tag;
         // Created once in the constructor and never replaced, so Children always returns the same
         // list.
         _children = new List<TreeNode<T>>();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public IEnumerator<TreeNode<T>> GetEnumerator() { return null; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      IEnumerator IEnumerable.GetEnumerator() { return null; }
   }
}
