/*
 * Fills a property-grid dropdown for a stop escort setting with names from EscortNames.Of, using
 * the stop plugin interface type and the "Stop_" prefix.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValmeTor.Preferences
{
    public class StopEscortConverter : StringConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A new collection is built on each call, so the list is fetched again every time the
            // dropdown opens.
            return new StandardValuesCollection(EscortNames.Of(typeof(ValbeZa.Plugins.IStopBase), "Stop_"));
        }
    }
}
