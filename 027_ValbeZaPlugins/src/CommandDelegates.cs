namespace ValbeZa.Plugins
{
    /// <summary>
    /// Work a DelegatedCommand runs with its parameter.
    /// </summary>
    public delegate void ExecuteCommand(object parameter);

    /// <summary>
    /// Work a SimplyDelegatedCommand runs.
    /// </summary>
    public delegate void SimplyExecuteCommand();
}
