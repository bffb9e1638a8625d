/*
 * Stores a webinar execution's id and label through paired get and set methods, with no validation
 * on either value.
 */
namespace App.Webinars.Executions
{
	internal sealed class WebinarExecution
	{
		/// <summary>
		/// Zero until SetExecutionId runs.
		/// </summary>
		private long executionId;
		/// <summary>
		/// Null until SetExecutionLabel runs.
		/// </summary>
		private string executionLabel;

		/// <summary>
		/// Execution identification. Used for joining webinar room.
		/// </summary>
		public long ExecutionId()
		{
			return executionId;
		}

		public void SetExecutionId(long value)
		{
			executionId = value;
		}

		public string ExecutionLabel()
		{
			return executionLabel;
		}

		public void SetExecutionLabel(string value)
		{
			executionLabel = value;
		}
	}
}
