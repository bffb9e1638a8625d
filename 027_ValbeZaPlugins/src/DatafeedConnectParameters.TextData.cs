namespace ValbeZa.Plugins
{
    public partial class DatafeedConnectParameters
    {
        /// <summary>
        /// The parameters as text, by key: what a connect panel's text boxes store and load (a missing key reads
        /// as the empty text).
        /// </summary>
        public TextParameters TextData => new TextParameters(this);

        public sealed class TextParameters
        {
            private readonly DatafeedConnectParameters _parameters;

            internal TextParameters(DatafeedConnectParameters parameters)
            {
                _parameters = parameters;
            }

            public string this[string key]
            {
                get => _parameters.GetAsString(key) ?? string.Empty;
                set => _parameters[key] = value;
            }
        }
    }
}
