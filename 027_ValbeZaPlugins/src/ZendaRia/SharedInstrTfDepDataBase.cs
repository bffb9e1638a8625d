/*
 * Adds a time frame on top of the instrument dependency. Like the instrument, it starts null, and
 * only derived classes can set or override it.
 */
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    public abstract class SharedInstrTfDepDataBase : SharedInstrDepDataBase, ISharedInstrTfDepData
    {
        protected SharedInstrTfDepDataBase(ISharedDataProvider provider, ISharingSource source, IZendaRiaDocument document) 
            : base(provider, source, document)
        {
        }

        public virtual ITimeFrame TimeFrame { get; protected set; }
    }
}
