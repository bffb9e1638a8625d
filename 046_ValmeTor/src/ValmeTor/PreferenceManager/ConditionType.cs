/*
 * Declares a two-member enumeration of condition kinds.
 */
namespace ValmeTor.PreferenceManager
{
  public enum ConditionType
  {
    /// <summary>
    /// Being first, this is zero, so default(ConditionType) yields Condition.
    /// </summary>
    Condition,
    ScriptedCondition,
  }
}
