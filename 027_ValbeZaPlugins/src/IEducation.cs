namespace ValbeZa.Plugins
{
    /// <summary>
    /// Shows the education guide of a window, found by the window's caption.
    /// </summary>
    public interface IEducation
    {
        void ProvideGuide(string caption);

        void RemoveLastProvidedGuide();
    }
}
