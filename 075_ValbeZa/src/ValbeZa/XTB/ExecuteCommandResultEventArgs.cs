/*
 * Adds the answer text of a command to the error event args.
 */
namespace ValbeZa.XTB
{
	public partial class ExecuteCommandResultEventArgs : CommandItemErrorEventArgs
	{
		private string result;

		public string Result
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}
	}
}
