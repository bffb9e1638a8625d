namespace ValbeZa.CaldeNia.Internal
{
    internal class StringProvider
    {
        public static string GetPrimaryString() { return null; }
        public static string GetSecondaryString() { return null; }
    }
}
