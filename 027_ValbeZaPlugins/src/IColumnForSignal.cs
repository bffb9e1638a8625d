namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion   

    /// <summary>
    /// A column whose click triggers a signal.
    /// </summary>
    public interface IColumnForSignal : IColumn
    {
        // when column value cell is clicked with mouse
        void ActivateSignal();
    }
}
