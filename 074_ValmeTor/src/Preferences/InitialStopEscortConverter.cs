/*
 * Fills a property-grid dropdown for the initial stop setting with names from EscortNames.Of,
 * using the stop plugin interface and the "Stop_" prefix.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValmeTor.Preferences
{
    public class InitialStopEscortConverter : System.ComponentModel.StringConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // These are the same arguments StopEscortConverter passes, so both stop settings offer
            // the same names.
            return new StandardValuesCollection(EscortNames.Of(typeof(ValbeZa.Plugins.IStopBase), "Stop_"));
        }
    }
}
