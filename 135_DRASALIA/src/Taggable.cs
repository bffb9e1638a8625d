using System;
using System.Collections;
using System.Collections.Generic;

using DRASALIA.Tags;

namespace DRASALIA
{
	/// <summary>
	/// Object than can be tagged
	/// </summary>
	public partial class Taggable
	{
		/// <summary>
		/// Owner independent user tag field.
		/// </summary>
		public object TagObject;

		/// <summary>
		/// Tags of this element
		/// </summary>
        public object Tags = new ArrayList();

		public Tag GetTag(Type tag)
		{
			// Tags must hold an IList of Tag. Matching is by exact type, so a subclass of the
			// requested type is not found.
			foreach (Tag t in (IList)Tags)
				if (t.GetType().Equals( tag ))
					return t;
			return null;
		}

		///<summary>
		/// Get tag of given type
		///</summary>
		///<typeparam name="TTag"></typeparam>
		///<returns>Returns given tag if it is available</returns>
		public TTag GetTag<TTag>() where TTag : Tag
		{
			foreach (Tag t in (IList)Tags)
				if (t.GetType().Equals(typeof(TTag)))
					return t as TTag;
			return null;
		}

		/// <summary>
		/// The tag of the given type; when there is none, a new one added if create is set, else null.
		/// </summary>
		public TTag GetTag<TTag>(bool create) where TTag : Tag, new()
		{
			TTag tag = GetTag<TTag>();
			if (tag == null && create)
				AddTag(tag = new TTag());
			return tag;
		}

		/// <summary>
		/// Get tag of given type
		/// Use this method when you haven't object yet
		/// </summary>
		/// <param name="chain">Chain with, containing tags
		///		to get the tag</param>
		/// <returns>Returns given tag if it is available</returns>
		public static TTag GetTag<TTag>(Taggable[] chain, TTag defaultTag) where TTag : Tag
		{
			// The first element of the chain that has the tag wins, so order the chain from most
			// to least specific. Null entries are skipped.
			for (int j = 0; j < chain.Length; j++)
			{
				if (chain[j] != null)
				{
					TTag tag = chain[j].GetTag<TTag>();
					if (tag != null)
						return tag;
				}
			}
			return defaultTag;
		}

		/// <summary>
		/// Delete tag with type tagType from object
		/// </summary>
		/// <param name="tagType">Tag type to delete</param>
		public void DeleteTag(Type tagType)
		{
			Tag tag = GetTag(tagType);
			if (tag != null)
			{
				((IList)Tags).Remove(tag);
				OnTagRemoved(tag);
			}
		}

		/// <summary>
		/// Add tag
		/// </summary>
		/// <param name="tag">Tag to add</param>
		public void AddTag(Tag tag)
		{
				// Adding replaces any tag of the same exact type, so there is at most one tag per
				// type. The removal hook fires before the add hook.
				DeleteTag(tag.GetType());
				((IList)Tags).Add(tag);
				OnTagAdded(tag);
		}

		/// <summary>
		/// Call if additional update of the tags is required
		/// </summary>
		public void UpdateTags()
		{
			foreach (Tag t in (IList)Tags)
				t.Update();
		}

		/// <summary>
		/// Get tag of given type in chain. If not found, returns defaultTag.
		/// Use this method when you haven't object yet
		/// </summary>
		/// <param name="tagType">Tag type to search</param>
		/// <param name="chain">Chain with, containing tags
		///		to get the tag</param>
		/// <param name="defaultTag">Default tag which is used
		///		if no one is found in chain </param>
		/// <returns>Returns given tag if it is available</returns>
		public static Tag Select(Type tagType, Taggable[] chain, Tag defaultTag)
		{
			for (int j = 0; j < chain.Length; j++)
			{
				if (chain[j] != null)
				{
					Tag tag = chain[j].GetTag(tagType);
					if (tag != null)
						return tag;
				}
			}
			return defaultTag;
		}

		/// <summary>
		/// Called when tag is added to object immediately after completion
		/// </summary>
		protected virtual void OnTagAdded(Tag tag)
		{
		}

		/// <summary>
		/// Called when tag is removing from object immediately before completion
		/// </summary>
		protected virtual void OnTagRemoved(Tag tag)
		{
		}
	}
}
