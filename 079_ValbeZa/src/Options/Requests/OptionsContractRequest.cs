/*
 * An options task request that also carries one settable IBApi contract.
 */
namespace Options.Requests
{
	internal sealed class OptionsContractRequest : global::ValbeZa.Helper.OptionsTaskRequest
	{
		public global::IBApi.Contract TargetContract { get; set; }
	}
}
