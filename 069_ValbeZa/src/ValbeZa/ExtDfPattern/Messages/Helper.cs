using ValbeZa.UserFunctions;

namespace ValbeZa.ExtDfPattern.Messages
{
    internal static class Helper
    {
        /// <summary>
        /// The bytes a string takes in a message.
        /// </summary>
        public static int EncodeString(string value)
        {
            return value.GetSize();
        }
    }
}
