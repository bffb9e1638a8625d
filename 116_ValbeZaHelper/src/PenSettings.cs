using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Settings for a pen.
    /// </summary>
    public sealed class PenSettings : SettingsBase<PenSettings>
    {
        /// <summary>
        /// Backing field read directly by the Color getter.
        /// </summary>
        private Color _color;
        private int _width;

        /// <summary>
        /// XmlColor stands in as the serialized type because XmlSerializer cannot write a Color
        /// directly, since Color has no settable public properties.
        /// </summary>
        [XmlElement(Type = typeof(XmlColor))]
        public Color Color
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return _color; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Width is written as an attribute on the pen element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public int Width
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set 
            {
            }
        }
    	
    	#region Lifecycle
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public PenSettings() { }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public PenSettings(Pen pen) { }
		
		#endregion

        #region ICloneable Member

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override PenSettings Clone()
        {
			return null;
        }

        #endregion

        /// <summary>
        /// Creates a new <see cref="Pen"/> based on the current settings.
        /// </summary>
        /// <param name="cache">To increase performance the pens are cached and re-used by the cache every time the same settings are requested.</param>
        /// <returns>Returns a <see cref="Pen"/>.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Pen CreatePen(Cache.PensCache cache = null)
        {
           return null;
        }
    }
}
