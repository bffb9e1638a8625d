/*
 * Pairs an IBApi execution with its contract; both are readonly and fixed by the constructor.
 */
using IBApi;
using ValbeZa.Plugins;

namespace Executions
{
	internal sealed class ExecutionRecord
	{
		public readonly Execution ExecutionDetails;

		public readonly Contract ExecutedContract;

		public ExecutionRecord(Execution execution, Contract contract)
		{
			ExecutionDetails = execution;
			ExecutedContract = contract;
		}
	}
}
