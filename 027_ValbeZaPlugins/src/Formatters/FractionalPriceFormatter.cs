/*
 * Renders a price as a zero-padded integer part, an apostrophe and a count of 1/denominator steps,
 * where the denominator is a power of two from 2 to 64. The static members expose and check the
 * allowed values. The constructor fixes the denominator, the number of fraction digits and the
 * integer width that ToFormattedString reuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Formatters
{
    public class FractionalPriceFormatter : IPriceFormatter
    {
        public const string FractionSeparator = "'";
        private static readonly byte[] ValidDenominators = new byte[] { 2, 4, 8, 16, 32, 64 };
        private readonly byte _denominator;

        private readonly byte _fractions;
        private readonly string _integralFormat;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<byte> GetValidDisplayFormats()
        {
            // Callers get a copy of the shared table. The copy is a fixed-size array, so calling
            // Add or Remove on it throws.
            return (IList<byte>)ValidDenominators.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidDisplayFormat(byte displayFormat)
        {
            return ValidDenominators.Contains(displayFormat);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidDecimals(byte decimals)
        {
            return decimals <= 8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FractionalPriceFormatter(byte displayFormat, byte decimals)
        {
            this._denominator = displayFormat;
            this._fractions = decimals;

            var maxIntLength = 97;
            if (displayFormat == 64)
                maxIntLength = 98;
            // For decimals up to 8, 25 − decimals lies between 17 and 25, below 97, so that is the
            // width chosen; for example, 3 decimals gives D22. D left-pads the integer part with
            // zeros to this width.
            this._integralFormat = "{0:D" + (byte)Math.Min(maxIntLength, 25 - decimals) + "}";
        }

        public byte DisplayFormat
        {
            get { return _denominator; }
        }

        public byte Decimals
        {
            get { return _fractions; }
        }

        public string ToFormattedString(double price)
        {
            var intpart = (long)Math.Truncate(price);
            double fraction = price - intpart;
            var numerator = (long)Math.Floor(fraction * this._denominator + 0.5);
            double tickStepInFraction = 1 / Convert.ToDouble(this._denominator);
            double fourthStepInFraction = tickStepInFraction / 4;
            var denStep = (byte)Math.Floor(Math.Log(this._denominator, 2));
            var trim = this._fractions - denStep;
            if (trim > 0)
            {
                // Subtraction binds tighter than <<, so mask is 2^trim, and the numerator is
                // rounded to a multiple of it. Example: denominator 32 with 6 decimals gives
                // denStep 5, trim 1 and mask 2. Price 100.5 then gives numerator 16 and rounded
                // value 16, and the leftover 0 is under a quarter step, so the fraction prints as
                // 000016 followed by 5.
                var mask = 2 << trim - 1;
                var roundedNumerator = (long)Math.Floor(numerator / (double)mask + 0.5) * mask;
                if (roundedNumerator == this._denominator)
                {
                    intpart += 1;
                    roundedNumerator = 0;
                }            

                // The suffix marks the leftover: 5 when it is under a quarter step above the
                // rounded count, + when it is under a quarter step below the next count, otherwise
                // nothing.
                if (fraction - roundedNumerator * tickStepInFraction < fourthStepInFraction)
                    return string.Format(
                        this._integralFormat + FractionSeparator + "{1:D" + this._fractions + "}5",
                        intpart, roundedNumerator);
                else
                    if (tickStepInFraction - (fraction - roundedNumerator * tickStepInFraction) < fourthStepInFraction)
                    return string.Format(
                        this._integralFormat + FractionSeparator + "{1:D" + this._fractions + "}+",
                        intpart, roundedNumerator);
                else
                    return string.Format(
                        this._integralFormat + FractionSeparator + "{1:D" + this._fractions + "}",
                        intpart, roundedNumerator);
            }
            if (numerator == this._denominator)
            {
                intpart += 1;
                numerator = 0;
            }
            // With 0 decimals, a literal 0 follows the integer part with no separator.
            return this._fractions > 0
                       ? string.Format(this._integralFormat + FractionSeparator + "{1:D" + this._fractions + "}", intpart, numerator)
                       : string.Format(this._integralFormat + "0", intpart);
        }
    }
}
