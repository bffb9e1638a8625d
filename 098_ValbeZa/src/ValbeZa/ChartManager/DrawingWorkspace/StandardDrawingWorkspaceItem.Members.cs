using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.ChartManager.DrawingTemplate;

namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// The pen and fill a standard drawing had, and the flags its AddTags2Drawing gives back to a drawing.
    /// </summary>
    public abstract partial class StandardDrawingWorkspaceItem
    {
        [XmlElement]
        public XmlPen XmlPen { get; set; }

        /// <summary>
        /// The fill colour (empty: no fill).
        /// </summary>
        [XmlAttribute]
        public string XmlFill { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IsSelected { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IsProtected { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool AllowWhenReloading { get; set; } = true;

        [XmlAttribute]
        [DefaultValue(true)]
        public bool AllowDelete { get; set; } = true;

        /// <summary>
        /// The first and the last of the drawing's points.
        /// </summary>
        [XmlIgnore]
        public System.DateTime StartDate => Points?.Count > 0 ? Points[0].Time : default(System.DateTime);

        [XmlIgnore]
        public double StartValue => Points?.Count > 0 ? Points[0].Price : 0;

        [XmlIgnore]
        public System.DateTime EndDate => Points?.Count > 0 ? Points[Points.Count - 1].Time : default(System.DateTime);

        [XmlIgnore]
        public double EndValue => Points?.Count > 0 ? Points[Points.Count - 1].Price : 0;
    }
}
