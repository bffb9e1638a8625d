namespace ValbeZa.Plugins
{
    /// <summary>
    /// The kinds of instruments list, as the lists' pickers group them.
    /// </summary>
    public enum EnumInstrumentsListType
    {
        Static,
        Dynamic,
        Favorite
    }
}
