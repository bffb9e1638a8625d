using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
namespace ValbeZa.Yahoo.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          ResourceManager temp = new ResourceManager("ValbeZa.Yahoo.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return resourceCulture;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        resourceCulture = value;
      }
    }

    internal static string Str_YahooDatafeed_TooManySubscribeInstrumentsMsg
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return ResourceManager.GetString("Str_YahooDatafeed_TooManySubscribeInstrumentsMsg", resourceCulture);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Resources()
    {
    }
  }
}
