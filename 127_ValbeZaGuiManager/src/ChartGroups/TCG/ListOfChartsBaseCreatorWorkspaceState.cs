/*
 * XML-serializable workspace state for a chart-list template creator. It holds the template name,
 * a reload flag, the loaded template and one entry per chart. Each entry pairs a chart id with a
 * template part and a template item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
    [Serializable]
    public class ListOfChartsBaseCreatorTemplateWorkspaceState
    {
        [XmlAttribute("ChartId")] public int ChartId { get; set; }

        /// <summary>
        /// Ignored by the serializer, so the enum is written only through the string attribute
        /// below.
        /// </summary>
        [XmlIgnore] public ChartTemplatePart TemplatePart { get; set; }

        /// <summary>
        /// Round-trips the enum by its name; Enum.Parse is case-sensitive here and throws on a name
        /// the enum does not define.
        /// </summary>
        [XmlAttribute("TemplatePart")]
        public string TemplatePartString 
        { 
            get => TemplatePart.ToString();
            set => TemplatePart = (ChartTemplatePart) Enum.Parse(typeof(ChartTemplatePart), value);
        }
        public ChartTemplateItem Template { get; set; }
    }

    [Serializable]
    public class ListOfChartsBaseCreatorWorkspaceState
    {
        [XmlAttribute("TemplateName")] public string TemplateName { get; set; }

        /// <summary>
        /// Defaults to true, so a new state, or XML without this attribute, asks for a reload.
        /// </summary>
        [XmlAttribute("NeedReloadTemplate")] public bool NeedReloadTemplate { get; set; } = true;

        [XmlAttribute("LoadedTemplate")] public string LoadedTemplate { get; set; }

        public List<ListOfChartsBaseCreatorTemplateWorkspaceState> ChartTemplatePart { get; set; }
    }
}
