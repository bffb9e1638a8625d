/*
 * Engine reads its backing field, which the empty setter never assigns, so it stays at its
 * default.
 */
namespace ValmeTor.PreferenceManager
{
    using ValbeZa.Plugins;

    public class ZendaRiaVideoConferenceSettings : IZendaRiaVideoConferenceSettings
    {
        private VideoConferenceEngine _engine;
        #region Properties

        public VideoConferenceEngine Engine { get => _engine; set { } }

        #endregion
    }
}
