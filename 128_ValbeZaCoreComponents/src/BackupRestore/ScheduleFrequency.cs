/*
 * Lists three schedule frequencies. Daily is the zero value, so it is the enum's default.
 */
namespace ValbeZa.CoreComponents.BackupRestore
{
    internal enum ScheduleFrequency
    {
        Daily,
        Weekly,
        Monthly
    }
}
