using System;
using System.ComponentModel;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Puts a watermark property of a text or list control into the designer's "Watermark" category.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CategoryWatermarkAttribute : CategoryAttribute
    {
        public CategoryWatermarkAttribute()
            : base("Watermark")
        {
        }
    }
}
