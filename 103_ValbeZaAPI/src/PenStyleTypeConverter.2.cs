/*
 * An EnumConverter for DashStyle whose standard values, the choices offered for a property that
 * uses this converter, are limited to the five styles listed below.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ValbeZa.API
{
    #region PenStyleTypeConverter
    public class PenStyleTypeConverter : EnumConverter
    {
        public PenStyleTypeConverter() : base(typeof(DashStyle))
        {
        }

        /// <summary>
        /// Builds a fresh collection on each call and ignores the context.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var list = new List<DashStyle>
            {
                DashStyle.Dash,
                DashStyle.DashDot,
                DashStyle.DashDotDot,
                DashStyle.Dot,
                DashStyle.Solid
            };
            var values = new StandardValuesCollection(list);
            return values;
        }
    }
    #endregion

}
