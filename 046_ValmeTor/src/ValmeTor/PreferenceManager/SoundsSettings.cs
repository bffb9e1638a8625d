/*
 * Holds the application-wide sound switch and one SoundSettings per event (order fills, connection
 * changes, errors, trail prices, tray notice) and saves and restores them as XML. The per-event
 * properties start out null: Reset fills them with defaults, and Restore replaces each one whose
 * element is present. Save writes the flag and then one element per event, named after the
 * property; Restore reads those same names. Clone deep-copies the per-event settings by briefly
 * swapping clones into this instance around the call to base.Clone.
 */
using System.Xml;

using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValmeTor.PreferenceManager
{
    public sealed class SoundsSettings : SettingsBase<SoundsSettings>, ISoundsSettings
    {
        #region Fields

        private bool isSoundsEnabled = true;

        #endregion //Fields

        #region Constructors

        public SoundsSettings()
        {
        }

        #endregion //Constructors

        #region Public Properties

        /// <summary>
        /// The global sound switch; sounds are on until it is turned off.
        /// </summary>
        public bool IsSoundsEnabled
        {
            get { return isSoundsEnabled; }
            set
            {
                isSoundsEnabled = value;
            }
        }

        /// <summary>
        /// The per-event setters are private, so only Reset, Clone and Restore replace these
        /// values. On a new instance they stay null until Reset or Restore runs.
        /// </summary>
        public ISoundSettings OrderFilledMarket { get; private set; }

        public ISoundSettings OrderFilledLimit { get; private set; }

        public ISoundSettings OrderFilledStop { get; private set; }

        public ISoundSettings OrderFilledStopLimit { get; private set; }

        public ISoundSettings Connected { get; private set; }

        public ISoundSettings Disconnected { get; private set; }

        public ISoundSettings ConnectionLost { get; private set; }

        public ISoundSettings Error { get; private set; }

        public ISoundSettings FatalError { get; private set; }

        public ISoundSettings Checked { get; private set; }

        public ISoundSettings SoftTrailPrice { get; private set; }

        public ISoundSettings HardTrailPrice { get; private set; }

        public ISoundSettings TrayNotification { get; private set; }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Gives every event a new default SoundSettings and leaves IsSoundsEnabled as it is.
        /// </summary>
        public void Reset()
        {
            OrderFilledMarket    = new SoundSettings();
            OrderFilledLimit     = new SoundSettings();
            OrderFilledStop      = new SoundSettings();
            OrderFilledStopLimit = new SoundSettings();
            Connected            = new SoundSettings();
            Disconnected         = new SoundSettings();
            ConnectionLost       = new SoundSettings();
            Error                = new SoundSettings();
            FatalError           = new SoundSettings();
            Checked              = new SoundSettings();
            SoftTrailPrice       = new SoundSettings();
            HardTrailPrice       = new SoundSettings();
            TrayNotification     = new SoundSettings();
        }

        /// <summary>
        /// Each property must be non-null first, since each one is cloned without a null check;
        /// calling this before Reset or Restore throws NullReferenceException.
        /// </summary>
        public override SoundsSettings Clone()
        {
            // Backups
            var orderFilledMarket    = OrderFilledMarket;
            // Each original is held in a local so it can be put back after base.Clone.
            var orderFilledLimit     = OrderFilledLimit;
            var orderFilledStop      = OrderFilledStop;
            var orderFilledStopLimit = OrderFilledStopLimit;
            var connected            = Connected;
            var disconnected         = Disconnected;
            var connectionLost       = ConnectionLost;
            var error                = Error;
            var fatalError           = FatalError;
            var @checked             = Checked;
            var softTrailPrice       = SoftTrailPrice;
            var hardTrailPrice       = HardTrailPrice;
            var trayNotification     = TrayNotification;

            // Clone
            OrderFilledMarket    = OrderFilledMarket.Clone();
            // Until the restore block runs, this instance's own properties point at the clones.
            OrderFilledLimit     = OrderFilledLimit.Clone();
            OrderFilledStop      = OrderFilledStop.Clone();
            OrderFilledStopLimit = OrderFilledStopLimit.Clone();
            Connected            = Connected.Clone();
            Disconnected         = Disconnected.Clone();
            ConnectionLost       = ConnectionLost.Clone();
            Error                = Error.Clone();
            FatalError           = FatalError.Clone();
            Checked              = Checked.Clone();
            SoftTrailPrice       = SoftTrailPrice.Clone();
            HardTrailPrice       = HardTrailPrice.Clone();
            TrayNotification     = TrayNotification.Clone();

            // While base.Clone runs, the properties hold the clones, so whatever it copies from
            // them is the clones and not the originals still shared with this instance.
            var clone = base.Clone();

            // Restore
            OrderFilledMarket    = orderFilledMarket;
            // This puts the originals back, so the caller's object is left exactly as it was and
            // only the returned copy holds the clones.
            OrderFilledLimit     = orderFilledLimit;
            OrderFilledStop      = orderFilledStop;
            OrderFilledStopLimit = orderFilledStopLimit;
            Connected            = connected;
            Disconnected         = disconnected;
            ConnectionLost       = connectionLost;
            Error                = error;
            FatalError           = fatalError;
            Checked              = @checked;
            SoftTrailPrice       = softTrailPrice;
            HardTrailPrice       = hardTrailPrice;
            TrayNotification     = trayNotification;

            return clone;
        }

        public void Save(XmlDocument doc, XmlNode soundsNode)
        {
            // The flag element comes first; Restore reads it unconditionally, so it must always be
            // written.
            soundsNode.AppendChild(CreateXmlNode(doc, nameof(IsSoundsEnabled), IsSoundsEnabled));

            // Element names come from nameof, so renaming a property renames its element. Restore
            // follows the new name, but files written earlier would no longer match.
            var orderFilledMarketNode = doc.CreateElement(nameof(OrderFilledMarket));
            // A null property still produces an empty element, because only the Save call is
            // skipped.
            OrderFilledMarket?.Save(orderFilledMarketNode);
            soundsNode.AppendChild(orderFilledMarketNode);

            var orderFilledLimit = doc.CreateElement(nameof(OrderFilledLimit));
            OrderFilledLimit?.Save(orderFilledLimit);
            soundsNode.AppendChild(orderFilledLimit);

            var orderFilledStop = doc.CreateElement(nameof(OrderFilledStop));
            OrderFilledStop?.Save(orderFilledStop);
            soundsNode.AppendChild(orderFilledStop);

            var orderFilledStopLimit = doc.CreateElement(nameof(OrderFilledStopLimit));
            OrderFilledStopLimit?.Save(orderFilledStopLimit);
            soundsNode.AppendChild(orderFilledStopLimit);

            var connected = doc.CreateElement(nameof(Connected));
            Connected?.Save(connected);
            soundsNode.AppendChild(connected);

            var disconnected = doc.CreateElement(nameof(Disconnected));
            Disconnected?.Save(disconnected);
            soundsNode.AppendChild(disconnected);

            var connectionLost = doc.CreateElement(nameof(ConnectionLost));
            ConnectionLost?.Save(connectionLost);
            soundsNode.AppendChild(connectionLost);

            var error = doc.CreateElement(nameof(Error));
            Error?.Save(error);
            soundsNode.AppendChild(error);

            var fatalError = doc.CreateElement(nameof(FatalError));
            FatalError?.Save(fatalError);
            soundsNode.AppendChild(fatalError);

            var checked1 = doc.CreateElement(nameof(Checked));
            Checked?.Save(checked1);
            soundsNode.AppendChild(checked1);

            var softTrailPrice = doc.CreateElement(nameof(SoftTrailPrice));
            SoftTrailPrice?.Save(softTrailPrice);
            soundsNode.AppendChild(softTrailPrice);

            var hardTrailPrice = doc.CreateElement(nameof(HardTrailPrice));
            HardTrailPrice?.Save(hardTrailPrice);
            soundsNode.AppendChild(hardTrailPrice);

            var trayNotification = doc.CreateElement(nameof(TrayNotification));
            TrayNotification?.Save(trayNotification);
            soundsNode.AppendChild(trayNotification);
        }

        /// <summary>
        /// The IsSoundsEnabled child is required: the indexer returns null when it is absent, and
        /// reading InnerText then throws NullReferenceException.
        /// </summary>
        public override void Restore(XmlNode soundsNode)
        {
            // Only the exact lowercase text "true" counts as enabled.
            IsSoundsEnabled = soundsNode[nameof(IsSoundsEnabled)].InnerText == "true";

            // A missing element keeps the current value. An empty element, such as Save writes for
            // a null property, is non-null, so it is replaced by a SoundSettings built with
            // defaults.
            if (soundsNode[nameof(OrderFilledMarket)]    != null) OrderFilledMarket = SoundSettings.Restore(soundsNode[nameof(OrderFilledMarket)]);
            if (soundsNode[nameof(OrderFilledLimit)]     != null) OrderFilledLimit = SoundSettings.Restore(soundsNode[nameof(OrderFilledLimit)]);
            if (soundsNode[nameof(OrderFilledStop)]      != null) OrderFilledStop = SoundSettings.Restore(soundsNode[nameof(OrderFilledStop)]);
            if (soundsNode[nameof(OrderFilledStopLimit)] != null) OrderFilledStopLimit = SoundSettings.Restore(soundsNode[nameof(OrderFilledStopLimit)]);
            if (soundsNode[nameof(Connected)]            != null) Connected = SoundSettings.Restore(soundsNode[nameof(Connected)]);
            if (soundsNode[nameof(Disconnected)]         != null) Disconnected = SoundSettings.Restore(soundsNode[nameof(Disconnected)]);
            if (soundsNode[nameof(ConnectionLost)]       != null) ConnectionLost = SoundSettings.Restore(soundsNode[nameof(ConnectionLost)]);
            if (soundsNode[nameof(Error)]                != null) Error = SoundSettings.Restore(soundsNode[nameof(Error)]);
            if (soundsNode[nameof(FatalError)]           != null) FatalError = SoundSettings.Restore(soundsNode[nameof(FatalError)]);
            if (soundsNode[nameof(Checked)]              != null) Checked = SoundSettings.Restore(soundsNode[nameof(Checked)]);
            if (soundsNode[nameof(SoftTrailPrice)]       != null) SoftTrailPrice = SoundSettings.Restore(soundsNode[nameof(SoftTrailPrice)]);
            if (soundsNode[nameof(HardTrailPrice)]       != null) HardTrailPrice = SoundSettings.Restore(soundsNode[nameof(HardTrailPrice)]);
            if (soundsNode[nameof(TrayNotification)]     != null) TrayNotification = SoundSettings.Restore(soundsNode[nameof(TrayNotification)]);
        }

        /// <summary>
        /// An element holding the flag as "true" or "false", as Restore reads it back.
        /// </summary>
        private static XmlElement CreateXmlNode(XmlDocument doc, string name, bool value)
        {
            var node = doc.CreateElement(name);
            // Lowercase literals are used instead of bool.ToString(), which gives "True", so that
            // the exact "true" comparison in Restore matches.
            node.InnerText = value ? "true" : "false";
            return node;
        }

        #endregion //Public Methods
    }
}
