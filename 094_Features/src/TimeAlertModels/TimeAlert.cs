/*
 * Time alert record whose properties are set elsewhere; from them it supplies AlertBase's message,
 * event time and fired flag. A null Reason gives an empty message, the event time is
 * OccurrenceDateTime, and Fired mirrors Performed.
 */
using System;
using ValbeZa.Plugins;
using AlertPlugins;

namespace TimeAlertModels
{
    internal sealed class TimeAlert : AlertBase, ITimeAlert, IAlert
    {
        #region Properties

        
        public DateTime LastOccurrenceTime { get; set; }

        
        public DateTime OccurrenceDateTime { get; set; }

        
        public string Reason { get; set; }

        
        public int Iteration { get; set; }

      
        public IterationType IterationType { get; set; }


        public bool Performed { get; set; }
        public ITimeAlertChartOptions ChartOptions { get; set; }

        #endregion

        public override string Message => Reason ?? string.Empty;

        public override DateTime EventDateTime => OccurrenceDateTime;

        public override bool Fired => Performed;

    }
}
