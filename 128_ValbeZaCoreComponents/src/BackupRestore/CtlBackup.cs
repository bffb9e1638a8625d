namespace ValbeZa.CoreComponents.BackupRestore
{
    /// <summary>
    /// Control to make a backup; the manager keeps one next to its restore control.
    /// </summary>
    internal sealed class CtlBackup : AlroniaNamedControl
    {
    }
}
