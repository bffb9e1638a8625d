using System;
using System.ComponentModel;

namespace ValbeZa.API
{
    /// <summary>
    /// Category names of the settings of API objects.
    /// </summary>
    public static class CategoryConstants
    {
        public const string General = "General";
    }

    /// <summary>
    /// The order of a property among the rows of its category.
    /// </summary>
    public enum Priority
    {
        GeneralSecond,
        GeneralThird
    }

    /// <summary>
    /// Orders a property among the rows of its category.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PriorityAttribute : Attribute
    {
        public PriorityAttribute(Priority priority)
        {
            Priority = priority;
        }

        public Priority Priority { get; }
    }

    /// <summary>
    /// Keeps a property's row expanded in the grid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class KeepExpandedAttribute : Attribute
    {
        public KeepExpandedAttribute(bool keepExpanded)
        {
            KeepExpanded = keepExpanded;
        }

        public bool KeepExpanded { get; }
    }

    /// <summary>
    /// Property-grid category "General" of the settings of API objects.
    /// </summary>
    public class CategoryGeneralAttribute : CategoryAttribute
    {
        public CategoryGeneralAttribute() : base(CategoryConstants.General) { }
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
