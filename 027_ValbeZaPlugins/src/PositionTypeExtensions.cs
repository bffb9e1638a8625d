
/*
 * Maps between position sides and order directions. Predicates test a side or a direction,
 * converters give the matching or opposite side or order direction, and FromQuantity derives a
 * side from a signed quantity. Every converter tests only for Long, so Flat is handled like Short.
 */
namespace ValbeZa.Plugins
{
    public static class PositionTypeExtensions
    {
        public static bool IsLong(this PositionType type)
        {
            return type == PositionType.Long;
        }

        public static bool IsShort(this PositionType type)
        {
            return type == PositionType.Short;
        }

        public static bool IsFlat(this PositionType type)
        {
            return type == PositionType.Flat;
        }

        /// <summary>
        /// Only Long maps to Short; Short and Flat both map to Long.
        /// </summary>
        public static PositionType GetOppositeDirection(this PositionType type)
        {
            return type == PositionType.Long ? PositionType.Short : PositionType.Long;
        }

        /// <summary>
        /// Anything but Long, Flat included, yields Sell.
        /// </summary>
        public static OrderDirection GetOrderAction(this PositionType type)
        {
            return type == PositionType.Long ? OrderDirection.Buy : OrderDirection.Sell;
        }

        /// <summary>
        /// The mirror of GetOrderAction: Long gives Sell, while Short and Flat give Buy.
        /// </summary>
        public static OrderDirection GetOppositeOrderAction(this PositionType type)
        {
            return type == PositionType.Long ? OrderDirection.Sell : OrderDirection.Buy;
        }

        public static bool IsLong(this OrderDirection direction)
        {
            return direction == OrderDirection.Buy;
        }

        public static bool IsShort(this OrderDirection direction)
        {
            return direction == OrderDirection.Sell;
        }

        /// <summary>
        /// Flat matches neither branch, so it returns false for both directions, and
        /// IsOppositeOrderAction behaves the same way.
        /// </summary>
        public static bool IsSameOrderAction(this PositionType type, OrderDirection direction)
        {
            if (type.IsLong() && direction.IsLong())
                return true;
            if (type.IsShort() && direction.IsShort())
                return true;
            return false;
        }

        public static bool IsOppositeOrderAction(this PositionType type, OrderDirection direction)
        {
            if (type.IsLong() && direction.IsShort())
                return true;
            if (type.IsShort() && direction.IsLong())
                return true;
            return false;
        }

        /// <summary>
        /// Only the sign counts: 5 gives Long, -3 gives Short, 0 gives Flat.
        /// </summary>
        public static PositionType FromQuantity(int quantity)
        {
            if (quantity == 0)
                return PositionType.Flat;
            if (quantity > 0)
                return PositionType.Long;
            return PositionType.Short;
        }
    }
}
