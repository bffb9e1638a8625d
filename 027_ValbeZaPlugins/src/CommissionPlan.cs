namespace ValbeZa.Plugins
{
    /// <summary>
    /// The commission plan an order was executed under.
    /// </summary>
    public class CommissionPlan
    {
        public ExecutionPartner ExecutionPartner { get; set; }
    }
}
