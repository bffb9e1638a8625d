/*
 * Extends shared data with an instrument it depends on. The instrument starts null, and only
 * derived classes can assign or override it.
 */
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    public abstract class SharedInstrDepDataBase : SharedDataBase, ISharedInstrDepData
    {
        protected SharedInstrDepDataBase(ISharedDataProvider provider, ISharingSource source, IZendaRiaDocument document)
            : base(provider, source, document)
        {
        }

        public virtual IInstrument Instrument { get; protected set; }
    }
}
