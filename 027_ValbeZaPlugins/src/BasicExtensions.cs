/*
 * Rounds double and decimal values to a multiple of a step and then to a count of decimal digits,
 * optionally shifting the result by half a step according to order direction and order type. Every
 * public Round overload ends in the private RoundToStep for its numeric type. The shorter
 * overloads fill in 8 digits, Buy and Market; because Market matches no shift case, they give
 * plain nearest-step rounding. The double and decimal paths run identical steps.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Contains class with basic extensions
    /// </summary>
    public static class BasicExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double Round(this Double value, Double step)
        {
            return Round(value, step, 8, OrderDirection.Buy, OrderType.Market);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double Round(this Double value, Double step, int digits)
        {
            return Round(value, step, digits, OrderDirection.Buy, OrderType.Market);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double Round(this Double value, Double step, int digits, OrderDirection direction, OrderType orderType)
        {
            return RoundToStep(value, step, digits, direction, orderType);
        }

        /// <summary>
        /// Works on the magnitude and restores the sign at the end, so a half-step tie rounds away
        /// from zero for negative values too, and the direction shift is also applied to the
        /// magnitude.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Double RoundToStep(Double value, Double step, Double digits, OrderDirection direction, OrderType orderType)
        {
            // Extreme values return before the argument checks, so an invalid step or digits value
            // is not reported for them.
            if (value == Double.MaxValue || value == Double.MinValue) return value;
            if (step == 0) throw new ArgumentException("Rounding step can't be zero.");
            if (step < 0) throw new ArgumentException("Rounding step should be positive.");
            if (digits < 0) throw new ArgumentException("Rounding digits should be positive or zero.");

            // Math.Sign is 0 for zero, so a zero input always returns 0; NaN makes Math.Sign throw
            // ArithmeticException.
            double sign = Math.Sign(value);
            value = Math.Abs(value);
            double original = value;

            double remainder = value % step;

            // Adding a full step before subtracting the remainder rounds up: 10.3 with step 0.5
            // has remainder 0.3, which is at least 0.25, giving 10.8 - 0.3 = 10.5, while 10.2
            // gives 10.0.
            if (remainder >= step / 2) value += step;
            value = value - remainder;
            switch (direction)
            {
                case OrderDirection.Buy:
                    // Only a downward rounding is shifted; for Limit and StopLimit, 10.2 with step
                    // 0.5 becomes 10.0, then 9.75.
                    if (original > value)
                        switch (orderType)
                        {
                            case OrderType.Limit:
                            case OrderType.StopLimit:
                                value = value - step / 2;
                                break;
                        }

                    break;
                case OrderDirection.Sell:
                    // Only an upward rounding is shifted; for Stop and StopLimit, 10.3 with step
                    // 0.5 becomes 10.5, then 10.75.
                    if (original < value)
                        switch (orderType)
                        {
                            case OrderType.Stop:
                            case OrderType.StopLimit:
                                value = value + step/2;
                                break;
                        }

                    break;
            }

            // Math.Round rounds ties to even here and throws ArgumentOutOfRangeException when
            // digits exceeds 15.
            return Math.Round(value*sign, (int) digits);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Round(this decimal value, decimal step)
        {
            return Round(value, step, 8, OrderDirection.Buy, OrderType.Market);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Round(this decimal value, decimal step, int digits)
        {
            return Round(value, step, digits, OrderDirection.Buy, OrderType.Market);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Round(this decimal value, decimal step, int digits, OrderDirection direction, OrderType orderType)
        {
            return RoundToStep(value, step, digits, direction, orderType);
        }

        /// <summary>
        /// Mirrors the double version: digits is a decimal cast to int, decimal Math.Round accepts
        /// up to 28 digits, and decimal % yields exact base-10 remainders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static decimal RoundToStep(decimal value, decimal step, decimal digits, OrderDirection direction, OrderType orderType)
        {
            if (value == decimal.MaxValue || value == decimal.MinValue) return value;
            if (step == 0) throw new ArgumentException("Rounding step can't be zero.");
            if (step < 0) throw new ArgumentException("Rounding step should be positive.");
            if (digits < 0) throw new ArgumentException("Rounding digits should be positive or zero.");

            decimal sign = Math.Sign(value);
            value = Math.Abs(value);
            decimal original = value;

            decimal remainder = value % step;

            if (remainder >= step / 2) value += step;
            value = value - remainder;
            switch (direction)
            {
                case OrderDirection.Buy:
                    if (original > value)
                        switch (orderType)
                        {
                            case OrderType.Limit:
                            case OrderType.StopLimit:
                                value = value - step/2;
                                break;
                        }

                    break;
                case OrderDirection.Sell:
                    if (original < value)
                        switch (orderType)
                        {
                            case OrderType.Stop:
                            case OrderType.StopLimit:
                                value = value + step/2;
                                break;
                        }

                    break;
            }

            return Math.Round(value*sign, (int) digits);
        }
    }
}
