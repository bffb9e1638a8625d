using System.ComponentModel;

namespace ValbeZa.API
{
    /// <summary>
    /// Property-grid category "General" of the settings of API objects.
    /// </summary>
    public class CategoryGeneralAttribute : CategoryAttribute
    {
        public CategoryGeneralAttribute() : base("General") { }
    }

    /// <summary>
    /// Property-grid category "Visual" (colours, plots, lines).
    /// </summary>
    public class CategoryVisualAttribute : CategoryAttribute
    {
        public CategoryVisualAttribute() : base("Visual") { }
    }

    /// <summary>
    /// Property-grid category "Input" (input series and parameters).
    /// </summary>
    public class CategoryInputAttribute : CategoryAttribute
    {
        public CategoryInputAttribute() : base("Input") { }
    }

    /// <summary>
    /// Property-grid category "Special" (alerts and other special settings).
    /// </summary>
    public class CategorySpecialAttribute : CategoryAttribute
    {
        public CategorySpecialAttribute() : base("Special") { }
    }

    /// <summary>
    /// Property-grid category "Display" (how values are shown).
    /// </summary>
    public class CategoryDisplayAttribute : CategoryAttribute
    {
        public CategoryDisplayAttribute() : base("Display") { }
    }
}
