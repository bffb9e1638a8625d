/*
 * Numeric helpers: a linear interpolation, a repeated scaling by a map's periods, and a calibrated
 * lookup built on that interpolation.
 */
namespace DRASALIA
{
    public static partial class GL
    {
        public static double Lirp(double k, double k1, double k2, double v1, double v2)
        {
            // Maps k from k1..k2 onto v1..v2; k=5 between 0 and 10 onto 0..100 gives 50.
            return (k - k1) * (v2 - v1) / (k2 - k1) + v1;
        }

        public static double From(double r, Map map)
        {
            var cycle = r * map.Grow;
            int index;
            // With r*Grow = 100 and ReferencePeriod 10, two divisions leave 1, so index is 2 and
            // ReversalPeriod then scales the result.
            for (index = 0; cycle >= map.ReferencePeriod; cycle /= map.ReferencePeriod)
            {
                ++index;
            }
            if (index > 0)
            {
                cycle *= map.ReversalPeriod;
            }
            return cycle;
        }

        public static double Find(double r, int k1, int k2, Map map,
            DataChart.PeriodCalibratorDelegate outBoundGrowConverter,
            DataChart.ReversalPeriodCalibratorDelegate revConverter)
        {
            return Lirp(1000.0 * r / (k2 - k1), map.Speed1 - outBoundGrowConverter(map.Speed1),
                       map.Speed2 - outBoundGrowConverter(map.Speed2), 0.0, 1.0) * (map.ReferencePeriod - revConverter(map.ReferencePeriod)) - map.ReversalPeriod +
                   revConverter(map.ReferencePeriod);
        }

    }
}
