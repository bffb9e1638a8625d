using System.ComponentModel;

namespace ValbeZa.DOM
{
    /// <summary>
    /// Property-grid category "Colors" of the DOM and time and sales settings.
    /// </summary>
    public class CategoryColorsAttribute : CategoryAttribute
    {
        public CategoryColorsAttribute() : base("Colors") { }
    }
}
