/*
 * Declares a sealed options task type that extends OptionsTaskRequest with contract get and set
 * methods.
 */
namespace Trading.Options
{
  using ValbeZa.Helper;
  using IBApi;

  internal sealed class OptionContractTask : OptionsTaskRequest
  {
    public Contract GetContract()
    {
      return null;
    }
    public void SetContract(Contract contract)
    {
    }
  }
}
