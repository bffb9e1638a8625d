/*
 * A node in a tree of template categories: each has a name, a relative path, a link up to its
 * parent, and collections of its own templates and child categories. Every property reads and
 * writes its field directly, with no checks, so callers must keep parent and child links
 * consistent themselves.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public class TemplateCategory
    {
        private string name;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { name = value; }
        }

        private string relativePath;
        public string RelativePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return relativePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { relativePath = value; }
        }

        /// <summary>
        /// Stays null until assigned. Setting it does not add this category to the parent's
        /// SubCategories, so both sides must be updated together.
        /// </summary>
        private TemplateCategory parentCategory;

        public TemplateCategory ParentCategory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return parentCategory; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { parentCategory = value; }
        }

        /// <summary>
        /// The constructor does not create this collection, so it is null until one is assigned;
        /// check for null before adding.
        /// </summary>
        private ICollection<TemplateItem> templates;

        public ICollection<TemplateItem> Templates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return templates; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { templates = value; }
        }

        /// <summary>
        /// Also null until assigned, like Templates; a leaf category can keep it null or hold an
        /// empty collection.
        /// </summary>
        private ICollection<TemplateCategory> subCategories;

        public ICollection<TemplateCategory> SubCategories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return subCategories; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { subCategories = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TemplateCategory()
        {
        }
    }
}
