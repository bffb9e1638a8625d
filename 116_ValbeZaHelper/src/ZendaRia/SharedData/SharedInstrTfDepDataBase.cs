
/*
 * Extends the instrument-bound base with a time frame, so one shared item carries both an
 * instrument and a time frame. Both start null and are filled only by subclasses through the
 * protected setters.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public abstract class SharedInstrTfDepDataBase : SharedInstrDepDataBase, ISharedInstrTfDepData, ISharedInstrDepData, ISharedData
    {
        private ITimeFrame timeFrame;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SharedInstrTfDepDataBase(
            ISharedDataProvider provider,
            ISharingSource source,
            IZendaRiaSharedData data)
            : base(provider, source, data)
        {
        }

        /// <summary>
        /// Virtual, so subclasses can supply the time frame another way; the constructor leaves it
        /// unset.
        /// </summary>
        public virtual ITimeFrame TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeFrame;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                timeFrame = value;
            }
        }
    }
}
