/*
 * Holds ten independent AlertCondition slots as a Conditions subclass, each exposed through a
 * property that a property grid can show with a localized name and description and that
 * XmlSerializer writes as its own element. Every setter applies the same rule: a
 * ReadOnlyAlertCondition is never stored directly but replaced by a new EditableAlertCondition
 * built from it, while other values, null included, are kept as given. Clone copies the object
 * field by field without going through the setters. No slot depends on another, so they can be set
 * in any order.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace ValbeZa.API
{
    /// <summary>
    ///  Alert Conditions Container
    /// </summary>
    public class AlertConditions : Conditions
    {
        /// <summary>
        /// Backing fields, one per property; each is null until its setter runs or a clone copies
        /// it from another instance, and nothing in this class checks for null before handing it
        /// out.
        /// </summary>
        private AlertCondition alertCrossAboveUpper;
        private AlertCondition alertIsAboveUpper;
        private AlertCondition alertCrossBelowUpper;
        private AlertCondition alertCrossAbove;
        private AlertCondition alertIsAbove;
        private AlertCondition alertCrossBelow;
        private AlertCondition alertIsBelow;
        private AlertCondition alertCrossBelowLower;
        private AlertCondition alertIsBelowLower;
        private AlertCondition alertCrossAboveLower;

        #region Cross

        /// <summary>
        /// Every property below repeats this pattern; only the resource keys in the two localized
        /// attributes and the backing field differ, so a new slot needs its own field, its own pair
        /// of keys and the same setter body.
        /// </summary>
        [DisplayNameLocalized("Str_ColumnBase_AlertCrossAboveUpper_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertCrossAboveUpper_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertCrossAboveUpper
        {
            // The getter hands out the stored reference, so changes made through the returned
            // object act on this container directly.
            get { return alertCrossAboveUpper; }
            // For example, assigning a ReadOnlyAlertCondition r makes the getter return a new
            // EditableAlertCondition built from r, not r itself, so a reference comparison with r
            // fails afterwards; a plain AlertCondition or null fails the as-cast test and is
            // stored unchanged.
            set { alertCrossAboveUpper = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertIsAboveUpper_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertIsAboveUpper_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertIsAboveUpper
        {
            get { return alertIsAboveUpper; }
            // Same rule as above: giving one read-only instance to this slot and to another yields
            // two separate wrappers, while one plain AlertCondition given to both is shared by
            // reference.
            set { alertIsAboveUpper = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertCrossBelowUpper_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertCrossBelowUpper_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertCrossBelowUpper
        {
            get { return alertCrossBelowUpper; }
            set { alertCrossBelowUpper = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertCrossAbove_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertCrossAbove_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertCrossAbove
        {
            get { return alertCrossAbove; }
            // The wrapping happens on every assignment, so setting the same read-only value twice
            // creates a new wrapper each time and drops the previous one.
            set { alertCrossAbove = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertIsAbove_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertIsAbove_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertIsAbove
        {
            get { return alertIsAbove; }
            set { alertIsAbove = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertCrossBelow_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertCrossBelow_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertCrossBelow
        {
            get { return alertCrossBelow; }
            set { alertCrossBelow = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertIsBelow_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertIsBelow_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertIsBelow
        {
            get { return alertIsBelow; }
            // Setting null here clears only this slot; the other nine keep their values.
            set { alertIsBelow = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertCrossBelowLower_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertCrossBelowLower_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertCrossBelowLower
        {
            get { return alertCrossBelowLower; }
            set { alertCrossBelowLower = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        [DisplayNameLocalized("Str_ColumnBase_AlertIsBelowLower_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertIsBelowLower_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertIsBelowLower
        {
            get { return alertIsBelowLower; }
            set { alertIsBelowLower = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }

        /// <summary>
        /// The last slot follows the same attribute set, so it is serialized and shown in the same
        /// way as the other nine.
        /// </summary>
        [DisplayNameLocalized("Str_ColumnBase_AlertCrossAboveLower_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ColumnBase_AlertCrossAboveLower_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategorySpecial]
        [Browsable(true), XmlElement, System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
        public AlertCondition AlertCrossAboveLower
        {
            get { return alertCrossAboveLower; }
            // As with the other setters, this is the only place the read-only check runs for this
            // slot; code that writes the field directly would skip it.
            set { alertCrossAboveLower = (value as ReadOnlyAlertCondition == null) ? value : new EditableAlertCondition(value); }
        }
        #endregion
        /// <summary>
        /// A shallow copy: the ten rules are shared with the copy.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone skips the setters, so no read-only check runs here; any fields
            // declared in Conditions are copied the same shallow way, and the result has the
            // runtime type of this instance.
            return MemberwiseClone();
        }
    }
}
