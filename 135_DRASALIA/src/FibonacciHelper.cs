/*
 * Static helpers for Fibonacci drawings that take a FibonacciTag's display options and text
 * position together with prices, panels and text sizes.
 */
using System.Drawing;
using DRASALIA.Tags;

namespace DRASALIA
{
    internal class FibonacciHelper
    {
        // Нахождение максимальной ширины текста Фибоначчи
        internal static int GetMaxTextWidth(FibonacciTag tag, ChartPanel panel, double price, Graphics g, int priceDigits)
        {
            return 0;
        }

        // Возвращаем текстовое выражение для числа Фибоначчи
        internal static string GetFiboNumberText(FibonacciTag.DisplayOptions options, double number, double price)
        {
            return null;
        }

        internal static bool HasFlag(FibonacciTag.DisplayOptions options, FibonacciTag.DisplayOptions flag)
        {
            // True only when all bits of flag are set: options with bits 1 and 4 give true for
            // flag 5 and false for flag 3.
            return (options & flag) == flag;
        }

        internal static PointF GetTextPointF(int x1, int y1, int x2, int y2, SizeF size, FibonacciTag.TextPosition position)
        {
            return new PointF();
        }
    }
}
