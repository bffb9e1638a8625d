/*
 * Holds two parameterless console methods, ShowConsole and HideConsole; as written, both bodies
 * are empty.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper
{
   public static class ConsoleManager
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void ShowConsole() { }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void HideConsole() { }
   }

}
