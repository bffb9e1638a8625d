namespace ValbeZa.API
{
    /// <summary>
    /// An alert rule handed out read-only (a preset); AlertConditions stores an editable copy of it.
    /// </summary>
    public class ReadOnlyAlertCondition : AlertCondition
    {
    }

    /// <summary>
    /// An editable copy of an alert rule.
    /// </summary>
    public class EditableAlertCondition : AlertCondition
    {
        public EditableAlertCondition(AlertCondition condition)
            : base(condition.ConditionOperation)
        {
            Value = condition.Value;
            Color = condition.Color;
            SoundFile = condition.SoundFile;
        }
    }
}
