using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents
{
    internal static class MessageHelper
    {
        /// <summary>
        /// A core message logged at the level of its weight.
        /// </summary>
        public static CoreMessage CreateMessage(string text, MessageType type)
        {
            return new CoreMessage(text, type == MessageType.Error ? InfoLogLevel.Error : type == MessageType.Warning ? InfoLogLevel.Warning : InfoLogLevel.Info);
        }
    }
}
