/*
 * Powers of ten plus greatest common divisor and least common multiple for short, int and long.
 * The short overloads widen to int and cast the int result back. The params overloads fold the
 * two-argument version of their own width over the array.
 */
using System;
using System.Linq;

namespace ValbeZa.Plugins.Utils.Math
{
	public static class Funcs
	{
		/// <summary>
		/// Pow10 is a more precise way to calculate 10^n.
		/// For example when n is negative Math.Pow(10, n) was known to produce results
		/// like this Math.Pow(10,-10) == 9.9999999999999991E-11
		/// </summary>
		public static double Pow10(int degree)
		{
			// Both branches build 10^|degree| by repeated multiplication. The negative branch
			// divides once at the end, so degree -3 builds 1000 and returns 1/1000.
			if (degree >= 0)
			{
				var ret = 1.0;

				for (var i = 0; i < degree; ++i)
				{
					ret *= 10;
				}

				return ret;
			}
			else
			{
				var ret = 1.0;

				for (var i = 0; i < -degree; ++i)
				{
					ret *= 10;
				}

				return 1/ret;
			}
		}

		public static short Gcd(short a, short b)
		{
			return (short)Gcd((int)a, (int)b);
		}
		public static short Lcm(short a, short b)
		{
			return (short)Lcm((int)a, (int)b);
		}
		public static short Gcd(params short[] numbers)
		{
			return (short)Gcd(numbers.Select(n => (int)n).ToArray());
		}
		public static short Lcm(params short[] numbers)
		{
			return (short)Lcm(numbers.Select(n => (int)n).ToArray());
		}

		public static int Gcd(int a, int b)
		{
			// This is Euclid's algorithm, and the sign is dropped only at the end. For example,
			// Gcd(12, -18) finishes with a = -6 and returns 6.
			while (b != 0)
			{
				var r = a % b;
				a = b;
				b = r;
			}
			return System.Math.Abs(a);
		}
		public static int Lcm(int a, int b)
		{
			if (a == 0 || b == 0)
				return 0;
			// Dividing by the gcd before multiplying keeps the intermediate value smaller: Lcm(4,
			// 6) is 4 / 2 * 6 = 12.
			return System.Math.Abs(a / Gcd(a, b) * b);
		}
		public static int Gcd(params int[] numbers)
		{
			// A seed of 0 works because Gcd(0, n) is |n|, so an empty array returns 0. The Lcm
			// fold seeds 1 and returns 1 for an empty array.
			return numbers.Aggregate(0, (acc, n) => Gcd(acc, n));
		}
		public static int Lcm(params int[] numbers)
		{
			return numbers.Aggregate(1, (acc, n) => Lcm(acc, n));
		}

		public static long Gcd(long a, long b)
		{
			while (b != 0)
			{
				var r = a % b;
				a = b;
				b = r;
			}
			return System.Math.Abs(a);
		}
		public static long Lcm(long a, long b)
		{
			if (a == 0 || b == 0)
				return 0;
			return System.Math.Abs(a / Gcd(a, b) * b);
		}
		public static long Gcd(params long[] numbers)
		{
			return numbers.Aggregate(0L, (acc, n) => Gcd(acc, n));
		}
		public static long Lcm(params long[] numbers)
		{
			return numbers.Aggregate(1L, (acc, n) => Lcm(acc, n));
		}
	}
}
