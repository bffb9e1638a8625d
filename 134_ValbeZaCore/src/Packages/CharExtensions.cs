namespace ValbeZa.Core.Packages
{
    internal static class CharExtensions
    {
        /// <summary>
        /// The character as a one-element array, for the string methods that take a char[].
        /// </summary>
        public static char[] AsAr(this char value)
        {
            return new[] { value };
        }
    }
}
