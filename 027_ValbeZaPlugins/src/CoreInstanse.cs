using System;
using System.Linq;
using System.Reflection;

namespace ValbeZa.Plugins
{
  /// <summary>
  /// Access to new core object
  /// </summary>
  public static class CoreInstanse
  {
    /// <summary>
    /// A single core reference shared process-wide through this static class. Current is read
    /// publicly, but its setter is private, so only code in this class can change it.
    /// </summary>
    private static ICore m_Core;
    public static ICore Current
    {
      get
      {
        return m_Core;
      }
      private set
      {
        m_Core = value;
      }
    }
    /// <summary>
    /// Sets the core.
    /// </summary>
    /// <param name="core">The core.</param>
    public static void SetCore(ICore core)
    {
      Current = core;
    }


    /// <summary>
    /// Gets a value indicating whether this instance is in UnitTest.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is in UnitTest; otherwise, <c>false</c>.
    /// </value>
    public static bool IsInUnitTest
    {
      get
      {
        return IsLoaded("Microsoft.VisualStudio.QualityTools.UnitTestFramework", "Microsoft.VisualStudio.TestPlatform.TestFramework", "nunit.framework", "xunit.core");
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is in BddTest.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is in BddTest; otherwise and for the specific Assembly give, <c>false</c>.
    /// </value>
    public static bool IsInBddTest
    {
      get
      {
        return IsLoaded("TechTalk.SpecFlow");
      }
    }

    /// <summary>
    /// Whether an assembly of one of the given names is loaded into this program.
    /// </summary>
    private static bool IsLoaded(params string[] assemblyNames)
    {
      return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name).Any(assemblyNames.Contains);
    }
  }
}
