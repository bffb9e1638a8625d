namespace ValbeZa.API
{
    /// <summary>
    /// What a code editor does with the files it holds, beside editing them.
    /// </summary>
    public interface IManager
    {
        void CloseAllOpenedFiles();

        void UpdateLastBuildDll();

        void UpdateReferences();
    }
}
