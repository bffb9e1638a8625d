#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using Color = System.Drawing.Color;

#endregion

namespace ValbeZa.API
{
    /// <summary>
    /// Base class for conditions. Conditions control whether or not users are notified via an alert action.
    /// </summary>
    public abstract class Condition : ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Every concrete condition must supply its own copy. ICloneable does not say whether the
        /// copy is deep or shallow.
        /// </summary>
        public abstract object Clone();

        #endregion

        /// <summary>
        /// Raw backing value for Value. Value is serialized as an XML attribute and is shown
        /// through DoubleConditionValueConverter.
        /// </summary>
        private double _rawValue;

        #region Properties

        /// <summary>
        /// A parameterless constructor is needed by XmlSerializer to rebuild conditions from XML.
        /// </summary>
        protected Condition()
        {
        }

        private ConditionOperation _conditionOperation;

        protected Condition(ConditionOperation op)
        {
        }

        /// <summary>
        /// Value for condition
        /// </summary>
        [XmlAttribute]
        [Browsable(false)]
        [TypeConverter(typeof(DoubleConditionValueConverter))]
        public double Value
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Operation for condition
        /// </summary>
        [Browsable(false)]
        [XmlAttribute]
        public ConditionOperation ConditionOperation
        {
            get
            {
                return _conditionOperation;
            }
            set
            {
            }
        }

        /// <summary>
        /// Indicator for condition
        /// </summary>
        [XmlAttribute]
        [Browsable(false)]
        public virtual bool IsValid
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The method which tests the condition.
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="prevValue"></param>
        public bool TestCondition(double currentValue, double prevValue)
        {
            // The previous value is passed along with the current one, so an operation can compare
            // two consecutive readings.
            return true;
        }

        #endregion
    }


    public class AlertCondition : Condition
    {
        /// <summary>
        /// Color itself is marked XmlIgnore because XmlSerializer cannot write
        /// System.Drawing.Color. XmlColor is the string form that is stored under the "Color"
        /// attribute.
        /// </summary>
        private Color _color;

        private string _soundFile;

        #region Properties

        public AlertCondition(ConditionOperation op) : base(op)
        {
        }

        /// <summary>
        /// Needed for XML deserialization. The other constructor sets the operation through the
        /// base class.
        /// </summary>
        public AlertCondition()
        {
        }

        /// <summary>
        /// Represents the color the instrument should be in the Alert results
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DisplayNameLocalized("Str_AlertCondition_Color_DisplayName", typeof(Properties.Resources))]
        [DescriptionLocalized("Str_AlertCondition_Color_Description", typeof(Properties.Resources))]
        [TypeConverter(typeof(ColorConditionValueConverter))]
        [Browsable(true)]
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
            }
        }

        /// <summary>
        /// Xml stuff
        /// </summary>
        [XmlAttribute("Color")]
        [Browsable(false)]
        public string XmlColor
        {
            get
            {
                return null;
            }
            // This setter is called by XmlSerializer on load. It must parse the same string format
            // that the getter produces, or Color will not survive a save and reload.
            set
            {
            }
        }

        /// <summary>
        /// Determines the sound that will be played when this condition has alerted.
        /// </summary>
        [Editor(typeof(DocFileEditor), typeof(UITypeEditor))]
        [XmlAttribute]
        [DisplayNameLocalized("Str_AlertCondition_SoundFile_DisplayName", typeof(Properties.Resources))]
        [DescriptionLocalized("Str_AlertCondition_SoundFile_Description", typeof(Properties.Resources))]
        [Browsable(true)]
        public string SoundFile
        {
            get
            {
                return null;
            }
            // The path is edited with DocFileEditor and saved as an XML attribute. The file is
            // only referenced by name, not embedded.
            set
            {
            }
        }
        #endregion


        #region Public methods

        /// <summary>
        /// Verifies if an instance of this type both has all the properties set which are needed to execute
        /// or create an instance of this type.
        /// </summary>        
        public override bool IsValid
        {
            // This overrides the base IsValid, which gives false, so an AlertCondition counts as
            // valid while the base type does not.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Clone of this instance
        /// </summary>
        /// <returns>type cloned as <see cref="Object"/> cloned instance of this instance</returns>
        public override object Clone()
        {
            // Clone returns object, as ICloneable requires, so callers must cast the result back
            // to AlertCondition.
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Abstract class for conditions
    /// </summary>
    public abstract class Conditions : ICloneable
    {
        #region ICloneable Members

        public abstract object Clone();

        #endregion

        #region Input Methods

        /// <summary>
        /// Protected so that only derived collections can be created, since the class is abstract.
        /// </summary>
        protected Conditions()
        {
        }
        #endregion
    }
}
