/*
 * Holds one shared en-US CultureInfo, which the static constructor creates once, before the class
 * is first used.
 */
using System.Runtime.CompilerServices;
using System.Globalization;
namespace App.Localization
{
internal static class CultureSettings
{
	internal static readonly CultureInfo EnUsCulture;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static CultureSettings()
	{
		CultureSettings.EnUsCulture = new CultureInfo("en-US");
	}
}
}
