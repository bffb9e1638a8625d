using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Node in a tree of template categories: each category holds its own templates and child
    /// categories and can point back to its parent.
    /// </summary>
    public class TemplateCategory
    {
        private string name;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string relativePath;
        public string RelativePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private TemplateCategory parentCategory;

        /// <summary>
        /// Back link to the containing category; the tree walk upward relies on this.
        /// </summary>
        public TemplateCategory ParentCategory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Templates held directly in this category, not in its subcategories.
        /// </summary>
        private ICollection<TemplateItem> templates;

        public ICollection<TemplateItem> Templates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private ICollection<TemplateCategory> subCategories;

        /// <summary>
        /// Child categories; together with ParentCategory this forms the category tree.
        /// </summary>
        public ICollection<TemplateCategory> SubCategories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TemplateCategory()
        {
        }
    }
}
