/*
 * Holds the settings of one price alert as sixteen properties over private fields. These cover its
 * id and price, what triggers it, how quotes are processed, sound, mobile, e-mail and popup
 * notification options, a reason and a parameter string, global and active flags, and two group
 * references. XmlSerializer attributes lay the class out with simple values as attributes and the
 * price and groups as child elements. Equals and GetHashCode both run over all sixteen fields, so
 * equal setups hash alike as long as Price and OrdersSetupGroupInfo keep that rule themselves.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Plugins.Orders
{
    /// <summary>
    ///     This is a setup for price alerts.
    /// </summary>
    public class PriceAlertSetup : ICloneable<PriceAlertSetup>, ICloneable
    {
        /// <summary>
        /// Serialized under the attribute name OrderId rather than Id, so any XML written or read
        /// must use that name.
        /// </summary>
        private int _id;
        private Price _price;
        private TriggerOnPriceType _triggerOn;
        private PriceAlertQuotesProcessMode _quotesProcessMode;
        private string _sound;
        private bool _isSoundEnabled;
        private bool _isMobileNotification;
        private string _reason;
        private bool _is2SendEmail;
        private string _eMailAddress;
        private bool _is2ShowPopup;
        private bool _isGlobal;
        private string _parameter;
        private bool _isActive;
        private OrdersSetupGroupInfo _ocoGroup;
        private OrdersSetupGroupInfo _ifDoneGroup;


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// sets properties from the XML; every field starts at its default, with null for the
        /// strings, the price and the groups.
        /// </summary>
        public PriceAlertSetup()
        {
        }

        /// <summary>
        ///     The unique id of the price alert.
        /// </summary>
        [XmlAttribute("OrderId")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// This is an element rather than an attribute because XmlSerializer can put only simple
        /// values in attributes; a null price writes no element at all.
        /// </summary>
        [XmlElement("Price")]
        public Price Price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// Enum values are written by their member names, so renaming a member stops XML already
        /// written from being read.
        /// </summary>
        [XmlAttribute]
        public TriggerOnPriceType TriggerOn
        {
            get { return _triggerOn; }
            set { _triggerOn = value; }
        }

        [XmlAttribute]
        public PriceAlertQuotesProcessMode QuotesProcessMode
        {
            get { return _quotesProcessMode; }
            set { _quotesProcessMode = value; }
        }

        [XmlAttribute]
        public string Sound
        {
            get { return _sound; }
            set { _sound = value; }
        }

        [XmlAttribute]
        public bool IsSoundEnabled
        {
            get { return _isSoundEnabled; }
            set { _isSoundEnabled = value; }
        }

        [XmlAttribute]
        public bool IsMobileNotification
        {
            get { return _isMobileNotification; }
            set { _isMobileNotification = value; }
        }

        [XmlAttribute]
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        [XmlAttribute]
        public bool Is2SendEMail
        {
            get { return _is2SendEmail; }
            set { _is2SendEmail = value; }
        }

        [XmlAttribute]
        public string EMailAddress
        {
            get { return _eMailAddress; }
            set { _eMailAddress = value; }
        }

        [XmlAttribute]
        public bool Is2ShowPopup
        {
            get { return _is2ShowPopup; }
            set { _is2ShowPopup = value; }
        }

        [XmlAttribute]
        public bool IsGlobal
        {
            get { return _isGlobal; }
            set { _isGlobal = value; }
        }

        [XmlAttribute]
        public string Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        [XmlAttribute]
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        [XmlElement("OCO")]
        public OrdersSetupGroupInfo OCOGroup
        {
            get { return _ocoGroup; }
            set { _ocoGroup = value; }
        }

        [XmlElement("IfDone")]
        public OrdersSetupGroupInfo IfDoneGroup
        {
            get { return _ifDoneGroup; }
            set { _ifDoneGroup = value; }
        }

        /// <summary>
        /// Virtual with an empty body, so on this class it changes nothing; only an override gives
        /// it an effect.
        /// </summary>
        public virtual void FillData(IPriceAlert priceAlert, double basePrice, double tickSize, bool isFixed)
        {
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 47 and adds one field's hash, with null adding 0, in the
                // same field order as Equals, and unchecked lets the sum wrap on overflow. Every
                // field is settable, so changing one after the setup has been stored in a hashed
                // collection makes lookups miss it.
                int result = 3019283;
                result = result * 47 + _id.GetHashCode();
                result = result * 47 + (_price == null ? 0 : _price.GetHashCode());
                result = result * 47 + _triggerOn.GetHashCode();
                result = result * 47 + _quotesProcessMode.GetHashCode();
                result = result * 47 + (_sound == null ? 0 : _sound.GetHashCode());
                result = result * 47 + _isSoundEnabled.GetHashCode();
                result = result * 47 + _isMobileNotification.GetHashCode();
                result = result * 47 + (_reason == null ? 0 : _reason.GetHashCode());
                result = result * 47 + _is2SendEmail.GetHashCode();
                result = result * 47 + (_eMailAddress == null ? 0 : _eMailAddress.GetHashCode());
                result = result * 47 + _is2ShowPopup.GetHashCode();
                result = result * 47 + _isGlobal.GetHashCode();
                result = result * 47 + (_parameter == null ? 0 : _parameter.GetHashCode());
                result = result * 47 + _isActive.GetHashCode();
                result = result * 47 + (_ocoGroup == null ? 0 : _ocoGroup.GetHashCode());
                result = result * 47 + (_ifDoneGroup == null ? 0 : _ifDoneGroup.GetHashCode());
                return result;
            }
        }

        #region ICloneable<PriceAlertSetup> Implementation

        object ICloneable.Clone()
        {
            // Returns the typed Clone, so both clone paths give the same result.
            return Clone();
        }

        public PriceAlertSetup Clone()
        {
            // CloneHelper.CloneObject decides what gets copied and how deeply.
            return CloneHelper.CloneObject(this);
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var order = obj as PriceAlertSetup;
            // as also accepts derived types, so a subclass instance with the same sixteen field
            // values equals this one.
            if (order == null) return false;
            // The static object.Equals handles a null on either side before it calls the field's
            // own Equals, so two null strings or groups count as equal; strings compare by
            // content, and Price and the groups by their own Equals.
            return _id == order._id
                   && Equals(_price, order._price)
                   && _triggerOn == order._triggerOn
                   && _quotesProcessMode == order._quotesProcessMode
                   && Equals(_sound, order._sound)
                   && _isSoundEnabled == order._isSoundEnabled
                   && _isMobileNotification == order._isMobileNotification
                   && Equals(_reason, order._reason)
                   && _is2SendEmail == order._is2SendEmail
                   && Equals(_eMailAddress, order._eMailAddress)
                   && _is2ShowPopup == order._is2ShowPopup
                   && _isGlobal == order._isGlobal
                   && Equals(_parameter, order._parameter)
                   && _isActive == order._isActive
                   && Equals(_ocoGroup, order._ocoGroup)
                   && Equals(_ifDoneGroup, order._ifDoneGroup);
        }
    }
}
