/*
 * Holds one instrument's trading limits: margin, stop distance and quantity bounds, step and
 * divider, each left null until assigned.
 */
namespace ValbeZa.RalvoZa.Models
{
    public class InstrumentModel
    {
        public string Symbol { get => null; set { } }
        public double? Margin { get; set; }
        public int? StopDistance { get; set; }
        public int? MinQuantity { get; set; }
        public int? MaxQuantity { get; set; }
        public int? MinStepQuantity { get; set; }
        public int? QuantityDivider { get; set; }
    }
}
