namespace ValbeZa.Controls
{
    /// <summary>
    /// An object shown in an <see cref="AlroniaPropertyGrid"/> that is told when the user changed
    /// one of its values, so it can update the properties it shows.
    /// </summary>
    public interface IValbeZaDynamicPropertyGridObject
    {
        void OnPropertyValueChanged();
    }
}
