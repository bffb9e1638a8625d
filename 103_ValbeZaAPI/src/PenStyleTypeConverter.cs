using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.Versioning;

namespace ValbeZa.API
{
    /// <summary>
    /// Converter class 
    /// </summary>
    public class PenStyleTypeConverter : EnumConverter
    {
        public PenStyleTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Returns values for property grid edit
        /// Removes the last style, that isn't offered for editing
        /// </summary>
        public override StandardValuesCollection GetStandardValues(
            ITypeDescriptorContext context)
        {
            // Enum.GetValues returns DashStyle values in ascending order, so Custom is the last
            // entry.
            DashStyle[] values = (DashStyle[])Enum.GetValues(typeof(DashStyle));
            // Shrinking the array by one removes Custom, which the grid cannot edit. This relies
            // on Custom staying last.
            Array.Resize(ref values, values.Length - 1);

            return new StandardValuesCollection(values);
        }
    }
}
