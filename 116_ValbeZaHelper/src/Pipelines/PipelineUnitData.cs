/*
 * Pairs a processing item with a mutable value of type T for one unit. The one-argument
 * constructor leaves UserData at default(T).
 */
namespace ValbeZa.Helper.Pipelines
{
    public sealed class PipelineUnitData<T>
    {
        public readonly IPipelineProcessingItem ProcessingItem;
        private T userData;

        public T UserData
        {
            get { return userData; }
            set { userData = value; }
        }

        public PipelineUnitData(IPipelineProcessingItem processingItem)
        {
            ProcessingItem = processingItem;
        }

        public PipelineUnitData(IPipelineProcessingItem processingItem, T userData)
            : this(processingItem)
        {
            this.userData = userData;
        }
    }
}
