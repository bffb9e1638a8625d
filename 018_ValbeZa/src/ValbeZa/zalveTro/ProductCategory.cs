/*
 * Represents one shop category with an id, a name and its child categories; the constructor copies
 * the children into an array and turns null into an empty list.
 */
namespace ValbeZa.zalveTro
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ValbeZa.Plugins.ZendaRia;

    public class ProductCategory : IProductCategory
	{
        readonly IEnumerable<IProductCategory> subCategories;
        readonly string name;
        readonly int id;

        public IEnumerable<IProductCategory> SubCategories 
        { 
            get { return subCategories; } 
        }

        public string Name 
        { 
            get { return name; } 
        }

        public int Id 
        { 
            get { return id; } 
        }

        public ProductCategory(int id, string name, IEnumerable<IProductCategory> subCategories)
        {
            this.id = id;
            this.name = name;
            this.subCategories = (subCategories ?? Enumerable.Empty<IProductCategory>()).ToArray();
        }

        public override string ToString()
        {
            // Lists the children's names in parentheses after the name: for example, Tools with
            // children A and B gives "Tools (A, B)". With no children, the result is the name plus
            // a trailing space.
            var extraSubCategories = SubCategories.Any() ? String.Format("({0})", String.Join(", ", SubCategories.Select(x => x.Name))) : String.Empty;
            return String.Format("{0} {1}", Name, extraSubCategories);
        }
    }
}
