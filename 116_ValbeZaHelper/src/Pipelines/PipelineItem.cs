using System;
namespace ValbeZa.Helper.Pipelines
{
    /// <summary>
    /// Item handed to the pipeline, with data of type T attached by the caller.
    /// </summary>
    public sealed class PipelineItem<T> : IPipelineItem
    {
        private T userData;

        public T UserData
        {
            get;
            set;
        }

        private readonly int id;
        private Action<IPipelineItem> completeAction;

        public PipelineItem(int id)
        {
        }

        public int Id
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Action that receives the item when it completes.
        /// </summary>
        public Action<IPipelineItem> CompleteAction
        {
            get;
            set;
        }
    }
}
