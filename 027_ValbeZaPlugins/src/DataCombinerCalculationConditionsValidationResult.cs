/*
 * Result of a validation check: the parameterless constructor marks success, while the message
 * constructor leaves Success false and stores the error text.
 */
namespace ValbeZa.Plugins
{
    public sealed class DataCombinerCalculationConditionsValidationResult
	{
		private readonly bool success;
		public bool Success 
		{
			get {return success;}
		}

		private readonly string errorMessage;
		public string ErrorMessage
		{
			get {return errorMessage;}
		}

		public DataCombinerCalculationConditionsValidationResult()
		{
			this.success = true;
		}

		public DataCombinerCalculationConditionsValidationResult(string errorMessage)
		{
			this.errorMessage = errorMessage;
		}
	}
}
