/*
 * A pipeline unit built on ItemsPipelineUnitBase with settable integer MaxDelayInterval,
 * CheckInterval and MaxIncomeToBreakDelay properties and a timer callback shaped to ITimerService.
 * Its AddItem and RemoveItem overrides take the place of the base Id2Item bookkeeping.
 * Cancellation and completion still pass along the chain through the inherited
 * PipelineUnitBase.CancelItem and CompleteItem.
 */
using System.Threading;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.Pipelines
{
    public sealed class SmartDelayedProcessingPipelineUnit : ItemsPipelineUnitBase
    {
        public SmartDelayedProcessingPipelineUnit(ICore core) : base(core)
        {
        }

        private int checkIntervalMs;
        private int prevCheckIntervalMs;
        private int applyCheckIntervalAtIncome;
        private int maxDelayInterval;
        private int maxDelayIntervalMs;

        private readonly PipelineProcessingItemDictionary id2ItemsDone = null;
        /// <summary>
        /// Volatile, so a write from one thread is visible to reads on other threads without taking
        /// SyncRoot.
        /// </summary>
        private volatile bool isDelayElapsed;

        public int MaxDelayInterval
        {
            get;
            set;
        }

        public int CheckInterval
        {
            get;
            set;
        }

        public int MaxIncomeToBreakDelay
        {
            get;
            set;
        }

        public override void AddItem(IPipelineProcessingItem item)
        {
        }

        protected override void RemoveItem(IPipelineProcessingItem item)
        {
        }

        private void SetDetayElapsed()
        {
        }

        private void CloseItems()
        {
        }

        private void TimerCallback(ValbeZa.Plugins.ITimerService timerService, int elapsedMs, object requestState)
        {
        }

        private void StartTimer()
        {
        }

        private void OnTimerElapsed()
        {
        }
    }
}
