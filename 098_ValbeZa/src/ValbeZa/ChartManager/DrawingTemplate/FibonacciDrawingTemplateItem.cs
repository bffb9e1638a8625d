/*
 * Abstract template for Fibonacci-style drawings that, beyond the base tag capture, keeps only the
 * drawing's pen and an empty back colour. Its level settings (display options, text position, log
 * scale and numbers) are serialized but not filled from a drawing here. AddTags2Drawing and
 * InitFromTag are both overridden with empty bodies.
 */
using ValbeZa.API;

namespace ValbeZa.ChartManager.DrawingTemplate
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;
    using DRASALIA;
    using DRASALIA.Tags;
    using System.Security.Permissions;

    #endregion

    #region stuff

    [Serializable]
    public abstract class FibonacciDrawingTemplateItem : BaseDrawingTemplateItem
    {
        #region Constructor

        protected FibonacciDrawingTemplateItem()
        {
        }

        protected FibonacciDrawingTemplateItem(Taggable taggable) : base(taggable)
        {
            // Runs after the base constructor and sets Lines, which the base left null, to one
            // pen; ApplyToDrawing reads that pen as Lines[0].
            GetPropertiesFromObject(taggable);
        }

        #endregion

        #region Properties

        [XmlAttribute]
        public int DisplayOptions { get; set; }

        [XmlAttribute]
        public int TextPosition { get; set; }

        [XmlAttribute]
        public bool UseLogarithmicScale { get; set; }

        [XmlElement]
        public List<DrawingWorkspace.FibonacciNumberWorkspaceItem> FibonacciNumbers { get; set; }

        #endregion

        #region To DrawingTemplateItem

        /// <summary>
        /// The drawing's pen, for ApplyToDrawing; the levels stay at their defaults.
        /// </summary>
        protected void GetPropertiesFromObject(Taggable taggable)
        {
            Lines = new List<XmlPen> { new XmlPen(taggable.Pen) };
            // Color.Empty has ARGB 0, so BackColor becomes "0", which ApplyToDrawing turns into
            // transparent black.
            BackColor = System.Drawing.Color.Empty.ToArgb().ToString();
        }

        #endregion

        #region From DrawingTemplateItem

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

    #endregion
}
