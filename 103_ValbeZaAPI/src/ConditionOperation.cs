/*
 * Comparison kinds, which default to Undefined (0), and five priority levels running from Top (0)
 * to Lowest (4).
 */
namespace ValbeZa.API
{
    public enum ConditionOperation
    {
        Undefined = 0,
        Greater,
        Less,
        CrossAbove,
        CrossBelow,
    }

    public enum ConditionPriority
    {
        Top, 
        High,
        Medium,
        Low,
        Lowest

    }

}
