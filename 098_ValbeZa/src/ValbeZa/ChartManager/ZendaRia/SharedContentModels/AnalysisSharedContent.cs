/*
 * Captures a chart's symbol, time-frame name and drawings as shareable analysis content tagged
 * with the Analysis mime type. Newtonsoft can build it through the parameterless constructor and
 * then fill each property through its setter. The chart constructor copies the values once, so
 * later changes to the chart are not reflected here. Every setter raises the base class's
 * property-changed notification.
 */
using System.Collections.Generic;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
using ValbeZa.Helper.ZendaRia.SharedData;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.Plugins.ZendaRia.MimeTypes.ValbeZa;
using Newtonsoft.Json;

namespace ValbeZa.ChartManager.ZendaRia.SharedContentModels
{
    /// <summary>
    /// Meta Tag to share a chart analysis, currently with drawings
    /// </summary>
    public class AnalysisSharedContent : SharedContentBase
    {
        private string _symbol;
        private string _timeFrame;
        private List<DrawingWorkspace.BaseDrawingWorkspaceItem> _drawings;
        
        public AnalysisSharedContent()
        {
        }

        public AnalysisSharedContent(CtlChart chart)
        {
            Symbol = chart.Instrument.Symbol;
            TimeFrame = chart.TimeFrame.Name;
            // The cast throws InvalidCastException if the file handler does not implement
            // ISerializableAnalysis, and the returned list reference is stored as it is.
            Drawings = ((ISerializableAnalysis)chart.AnalysisLogic.GetAnalysisFileHandler()).GetAnalyisDrawingItems();
        }

        public override string GetName()
        {
            // For example, symbol AAPL and time frame Day give "AAPL_Day_Analysis". A null part
            // becomes empty text, as in "_Day_Analysis".
            return $"{Symbol}_{TimeFrame}_Analysis";
        }

        /// <summary>
        /// The symbol (e.g. AAPL) of the instrument the content is for
        /// </summary>
        [JsonProperty("symbol")]
        public string Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The timeFrame (e.g. Day, 60 Mins) of the chart the content is for
        /// </summary>
        [JsonProperty("timeFrame")]
        public string TimeFrame
        {
            get { return _timeFrame; }
            set
            {
                _timeFrame = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// ItemTypeNameHandling.Objects writes a $type entry for each drawing, so the concrete
        /// subclass of BaseDrawingWorkspaceItem can be restored when the JSON is read back.
        /// </summary>
        [JsonProperty("drawings", ItemTypeNameHandling = TypeNameHandling.Objects)]
        public List<DrawingWorkspace.BaseDrawingWorkspaceItem> Drawings
        {
            get { return _drawings; }
            set 
            {
                _drawings = value;
                RaisePropertyChanged();
            }
        }
    
    /// <summary>
    /// Marks this content as an analysis when it is shared.
    /// </summary>
    public override ZendaRiaMimeType MimeType => ZendaRiaMimeValbeZa.Analysis;

        private bool IsSharedDrawing(DrawingWorkspace.NewChartDrawingsForInstrumentWorkspaceItem drawingItem)
        {
        return true;
        }
        }
    }
