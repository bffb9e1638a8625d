/*
 * Holds a per-unit commission rate and a minimum charge, and turns an execution quantity into a
 * commission: the per-unit amount times the quantity, raised to the minimum when it falls below
 * it. Both values are written as XML attributes and carry display names and descriptions for
 * component-model editors, while IsValid is hidden from them and kept out of XML. Three checks
 * read the same pair in different ways: IsValid asks whether either value is positive, IsDefault
 * whether both are zero by ValueHelper.CompareDoubles, and the equality members whether two
 * settings hold the same pair.
 */
using System;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.Properties;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;

namespace ValbeZa.Plugins.Orders
{
    [DebuggerDisplay("CommissionSettings. AmountPerUnit: {AmountPerUnit}; MinValue: {MinValue};")]
    public class CommissionSettings : ICommissionSettings, IDefaultable, ICloneable<CommissionSettings>, ICloneable, IEquatable<ICommissionSettings>
    {
        private double _minValue;
        private double _amountPerUnit;

        /// <summary>
        /// With XmlSerializer, DefaultValue(0d) keeps a zero value out of the written XML, and
        /// reading XML without the attribute leaves the field at 0; the same holds for
        /// AmountPerUnit.
        /// </summary>
        [DisplayNameLocalized("Str_CommisionSettings_MinimumValue_DisplayName", typeof(Resources))]
        [Description("Minimum value of commission.")]
        [XmlAttribute, DefaultValue(0d)]
        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }
        [XmlAttribute]
        [Description("Calculate commission as 'Amount per Unit'*'Execution Quantity'.")]
        [DisplayNameLocalized("Str_CommisionSettings_AmountPerUnit_DisplayName", typeof(Resources))]
        [DefaultValue(0d)]
        public double AmountPerUnit
        {
            get { return _amountPerUnit; }
            set { _amountPerUnit = value; }
        }
        
        [Browsable(false)]
        [XmlIgnore]
        public bool IsValid
        {
            // Negative values count as unset: AmountPerUnit -1 with MinValue 0 gives false, while
            // MinValue 5 alone gives true.
            get { return AmountPerUnit > 0 || MinValue > 0; }
        }

        public double Calculate(int quantity, double price)
        {
            // Example: AmountPerUnit 0.02 and quantity 300 give 6; with MinValue 10 the result is
            // 10, and with MinValue 5 it is 6. A quantity of 0 yields 0, which is lifted to
            // MinValue when that is positive.
            var amount = AmountPerUnit * quantity;
            return amount < MinValue ? MinValue : amount;
        }

        public bool IsDefault()
        {
            return ValueHelper.CompareDoubles(AmountPerUnit, 0d) && ValueHelper.CompareDoubles(MinValue, 0d);
        }

        #region ICloneable<CommissionSettings> Implementation

        public CommissionSettings Clone()
        {
            return CloneHelper.CloneObject(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
        #endregion

        #region Equality

        /// <summary>
        /// This interface overload compares AmountPerUnit and MinValue, the same fields as
        /// Equals(object).
        /// </summary>
        public bool Equals(ICommissionSettings other)
        {
            if (other == null)
                return false;

            // Unlike the static overload, this one compares through ValueHelper.CompareDoubles and
            // accepts any ICommissionSettings, not only this class.
            return ValueHelper.CompareDoubles(_amountPerUnit, other.AmountPerUnit)
                && ValueHelper.CompareDoubles(_minValue, other.MinValue);
        }

        public override bool Equals(object obj)
        {
            // An obj that is null or not a CommissionSettings becomes null through as, and the
            // static overload then returns false, since this is never null here.
            return Equals(this, obj as CommissionSettings);
        }

        public static bool Equals(CommissionSettings commission1, CommissionSettings commission2)
        {
            if (ReferenceEquals(commission1, commission2))
                return true;

            // The cast to object makes the null test a plain reference check; both being null
            // cannot reach this point because ReferenceEquals already returned true for it.
            if ((object)commission1 == null || (object)commission2 == null)
                return false;

            // Exact == on doubles, so values that differ only in their last bit are unequal here.
            return commission1.AmountPerUnit == commission2.AmountPerUnit
                && commission1.MinValue == commission2.MinValue;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing; the two
            // fields hashed are the two that Equals compares.
            unchecked
            {
                var result = 3123581;
                result = 17 * result + _minValue.GetHashCode();
                result = 17 * result + _amountPerUnit.GetHashCode();
                return result;
            }
        }

        public override string ToString()
        {
            return string.Format(Resources.Str_CommisionSettings_ToString_RequiresSubscription, AmountPerUnit, MinValue);
        }

        #endregion
    }
}
