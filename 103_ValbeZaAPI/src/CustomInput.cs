/*
 * Holds an IndicatorBase and an int output index as XML-serializable state, and implements cloning
 * and disposal. The property getters return null and zero and the setters ignore values. Clone and
 * ToString return null.
 */
namespace ValbeZa.API
{
    using ValbeZa.Plugins;
    using System;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    
    [TAStateReflect()]
    public class CustomInput : ICloneable, IDisposable
    {
        private IndicatorBase _input;
        private int _outputIndex;
        
        /// <summary>
        /// Serialized as a child element, because an IndicatorBase is a complex object and
        /// XmlSerializer allows only simple types as attributes.
        /// </summary>
        [XmlElement()]
        public IndicatorBase Input
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Written as an attribute on the CustomInput element rather than as a child element.
        /// </summary>
        [XmlAttribute()]
        public int OutputIndex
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
        /// Clones the specified input.
        /// </summary>
        /// <returns>System.Object.</returns>
        public object Clone()
        {
            return null;
        }
        
        public override string ToString()
        {
            return null;
        }
        
        public void Dispose()
        {
        }
    }
}
