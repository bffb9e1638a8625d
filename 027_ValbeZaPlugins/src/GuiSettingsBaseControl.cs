using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Base for settings pages. Subclasses override load, save, reset and verify.
    /// </summary>
    public class GuiSettingsBaseControl : AlroniaBaseUserControl
    {
        public virtual void LoadSettings()
        {
        }
        /// <summary>
        /// The invokeEvents flag tells whether saving should raise change events.
        /// </summary>
        public virtual void SaveSettings(bool invokeEvents = true)
        {
        }
        public virtual void ResetSettings()
        {
        }
        /// <summary>
        /// Reports failure by throwing GuiSettingsValidationFailedException.
        /// </summary>
        public virtual void VerifySettings()
        {
        }
    }

    [Serializable]
    public class GuiSettingsValidationFailedException : Exception
    {
        /// <summary>
        /// Tells whether the validation message should be shown to the user. Only this class and
        /// subclasses can set it.
        /// </summary>
        public bool NeedDisplay { get; protected set; }

        public GuiSettingsValidationFailedException()
        {
        }

        public GuiSettingsValidationFailedException(bool needDisplay)
        {
            NeedDisplay = needDisplay;
        }

        public GuiSettingsValidationFailedException(bool needDisplay, string message)
            : base(message)
        {
            NeedDisplay = needDisplay;
        }

        public GuiSettingsValidationFailedException(bool needDisplay, string message, Exception inner)
            : base(message, inner)
        {
            NeedDisplay = needDisplay;
        }

        public GuiSettingsValidationFailedException(string message)
            : base(message)
        {
        }

        public GuiSettingsValidationFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// This constructor is required for binary deserialization of a Serializable exception, for
        /// example across AppDomain boundaries.
        /// </summary>
        protected GuiSettingsValidationFailedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

}
