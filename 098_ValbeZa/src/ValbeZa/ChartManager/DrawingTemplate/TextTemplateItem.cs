/*
 * Template for text drawings. On top of the base pen and tag data, it serializes the text colour,
 * text, font family and font size as XML attributes. It reports TextColor as MainColor so that its
 * single colour can be carried over. Building one from a label runs the base capture and then
 * GetPropertiesFromObject, whose body is empty, so these text fields stay null or 0 until they are
 * set directly or by deserialization.
 */
using ValbeZa.ChartManager.DrawingWorkspace;

namespace ValbeZa.ChartManager.DrawingTemplate
{
    #region using directives

    using System;
    using System.Drawing;
    using System.Xml.Serialization;
    using DRASALIA;
    using DRASALIA.Tags;

    #endregion

    [ Serializable ]
    public class TextTemplateItem : BaseDrawingTemplateItem
    {
        #region Properties

        #region private

        private string m_textColor;
        private string m_text;
        private string m_fontFamily;
        private float m_fontSize;

        #endregion

        #region public properties

        [ XmlAttribute ]
        public string TextColor
        {
            get { return m_textColor; }
            set { m_textColor = value; }
        }

        [ XmlAttribute ]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        [ XmlAttribute ]
        public string FontFamily
        {
            get { return m_fontFamily; }
            set { m_fontFamily = value; }
        }

        [ XmlAttribute ]
        public float FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        /// <summary>
        /// Stays null until TextColor is set, so callers then see the same null as for multi-colour
        /// templates.
        /// </summary>
        [ XmlIgnore ]
        public override string MainColor { get { return TextColor; } }

        #endregion

        #endregion

        #region Constructor

        public TextTemplateItem( )
        {
        }

        public TextTemplateItem( Taggable label ) : base( label )
        {
            GetPropertiesFromObject( label );
        }

        #endregion

        #region To DrawingTemplateItem

        protected void GetPropertiesFromObject( Taggable taggable )
        {
        }

        #endregion

        #region From DrawingTemplateItem

        /// <summary>
        /// With this empty override, the base AddDefaultTags2Drawing does not run for text
        /// templates through this method.
        /// </summary>
        protected override void AddTags2Drawing(Taggable taggable)
        {
        }

        #endregion

        #region Load

        public override void InitFromTag(Tag tag)
        {
        }

        #endregion
    }
}
