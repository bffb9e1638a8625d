/*
 * A pipeline unit built on ItemsPipelineUnitBase with a settable integer DelayInterval and a timer
 * callback shaped to ITimerService. Its AddItem and RemoveItem overrides take the place of the
 * base Id2Item bookkeeping, while cancel and complete still move along the chain through
 * PipelineUnitBase.
 */
using System.Threading;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.Pipelines
{
    public sealed class DelayedProcessingPipelineUnit : ItemsPipelineUnitBase
    {
        public DelayedProcessingPipelineUnit(ICore core) : base(core)
        {
        }

        private int delayIntervalMs;

        public int DelayInterval
        {
            get;
            set;
        }

        private readonly PipelineProcessingItemDictionary id2ItemsDone = null;
        /// <summary>
        /// Volatile, so a write from one thread is seen by reads on other threads without taking
        /// SyncRoot.
        /// </summary>
        private volatile bool isDelayElapsed;

        public override void AddItem(IPipelineProcessingItem item)
        {
        }

        protected override void RemoveItem(IPipelineProcessingItem item)
        {
        }

        private void CloseItems()
        {
        }

        private void SetDelayElapsed()
        {
        }

        private void TimerCallback(ValbeZa.Plugins.ITimerService timerService, int elapsedMs, object requestState)
        {
        }

        private void StartTimer()
        {
        }

        private void OnTimerElapsed(object state)
        {
        }
    }
}
