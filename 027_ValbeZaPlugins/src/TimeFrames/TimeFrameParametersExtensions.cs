using System;

namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// The parameters of a bar type as shown beside its name: the source time frame and the size.
    /// </summary>
    public static class TimeFrameParametersExtensions
    {
        public static string ToParametersString(this KagiTimeFrameParameters parameters, IFormatProvider formatProvider)
        {
            return $"{parameters.SourceTimeFrame} {parameters.ToReversalString(formatProvider)}";
        }

        public static string ToParametersString(this LineBreakTimeFrameParameters parameters, IFormatProvider formatProvider)
        {
            return $"{parameters.SourceTimeFrame} {parameters.LinesCount.ToString(formatProvider)}";
        }

        public static string ToParametersString(this HeikinAshiTimeFrameParameters parameters, IFormatProvider formatProvider)
        {
            return Convert.ToString(parameters.SourceTimeFrame, formatProvider);
        }
    }
}
