/*
 * Wraps a TimeSalesSettings in a template item whose clone does not share settings with the
 * original.
 */
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
    public class TimesSalesTemplate : TemplateItem
    {
		#region Variables
		
		private TimeSalesSettings _settings = new TimeSalesSettings();

		#endregion

		#region Public Properties

		[XmlElement]
		public TimeSalesSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

        #endregion

        #region Public Methods

        public override object Clone()
        {
            // MemberwiseClone copies the settings reference as well, so the next line replaces it
            // with a deep copy. A null Settings makes the next line throw.
            var tt = (TimesSalesTemplate)MemberwiseClone();
            tt.Settings = Settings.Clone();
            return tt;
        }

        #endregion
    }
}
