
/*
 * Adds an instrument to the shared-data base. The value starts null and can only be set by a
 * subclass through the protected setter, because the constructor just forwards its arguments to
 * the base.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public abstract class SharedInstrDepDataBase : SharedDataBase, ISharedInstrDepData, ISharedData
    {
        private IInstrument instrument;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SharedInstrDepDataBase(
            ISharedDataProvider provider,
            ISharingSource source,
            IZendaRiaSharedData data)
            : base(provider, source, data)
        {
        }

        /// <summary>
        /// Virtual, so a subclass may supply the instrument another way instead of storing it here.
        /// </summary>
        public virtual IInstrument Instrument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return instrument;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                instrument = value;
            }
        }
    }
}
