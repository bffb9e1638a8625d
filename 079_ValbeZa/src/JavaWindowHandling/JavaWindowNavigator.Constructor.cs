namespace JavaWindowHandling
{
    partial class JavaWindowNavigator
    {
        /// <summary>
        /// Navigates the Java window whose title is <paramref name="caption"/>.
        /// </summary>
        public JavaWindowNavigator(string caption) : base(caption)
        {
        }
    }
}
