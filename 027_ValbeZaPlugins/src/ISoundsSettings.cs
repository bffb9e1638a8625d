/*
 * Groups one ISoundSettings per event kind (order fills by order type, connection changes, errors,
 * checks, trailing prices and tray notifications) under a global enable switch, with Reset for the
 * whole set.
 */
namespace ValbeZa.Plugins
{
    public interface ISoundsSettings
    {
        bool IsSoundsEnabled { get; set; }

        ISoundSettings OrderFilledMarket { get; }
        ISoundSettings OrderFilledLimit { get; }
        ISoundSettings OrderFilledStop { get; }
        ISoundSettings OrderFilledStopLimit { get; }
        
        ISoundSettings Connected { get; }
        ISoundSettings Disconnected { get; }
        ISoundSettings ConnectionLost { get; }
        ISoundSettings Error { get; }
        ISoundSettings FatalError { get; }

        ISoundSettings Checked { get; }

        ISoundSettings SoftTrailPrice { get; }
        ISoundSettings HardTrailPrice { get; }
        ISoundSettings TrayNotification { get; }

        void Reset();
    }
}
