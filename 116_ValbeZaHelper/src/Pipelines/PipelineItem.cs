/*
 * Caller-side item: an immutable integer Id that every pipeline dictionary uses as its key, a free
 * UserData of type T, and an optional CompleteAction that Pipeline.Release invokes once the item
 * is completed or cancelled.
 */
using System;
namespace ValbeZa.Helper.Pipelines
{
    public sealed class PipelineItem<T> : IPipelineItem
    {
        private T userData;

        public T UserData
        {
            get { return userData; }
            set { userData = value; }
        }

        private readonly int id;
        private Action<IPipelineItem> completeAction;

        public PipelineItem(int id)
        {
            this.id = id;
        }

        public int Id
        {
            get
            {
                return id;
            }
        }

        public Action<IPipelineItem> CompleteAction
        {
            get { return completeAction; }
            set { completeAction = value; }
        }
    }
}
