using System.Runtime.CompilerServices;
using iayqQMJAQwpmEbYfd2h;

namespace RuntimeSupport
{
	internal class ValueStubs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static string GetFirstValue()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static string GetSecondValue()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ValueStubs()
		{
			bHPAPEJIyMEOdXryNEu.odaJ0NEFX7();
			bHPAPEJIyMEOdXryNEu.BqMJdlx2Vj();
		}
	}
}
