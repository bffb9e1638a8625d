using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;

namespace DRASALIA.Properties;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal class Resources
{

    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new ResourceManager("DRASALIA.Properties.Resources", typeof(Resources).Assembly);
            }

            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    internal static string Str_Amount => ResourceManager.GetString("Str_Amount", resourceCulture);

    internal static string Str_ChartHelperControlsFactory_ShowPriceTextBox => ResourceManager.GetString("Str_ChartHelperControlsFactory_ShowPriceTextBox", resourceCulture);

    internal static string Str_ChartHelperControlsFactory_ShowSizeTextBox => ResourceManager.GetString("Str_ChartHelperControlsFactory_ShowSizeTextBox", resourceCulture);

    internal static string Str_ChartOptiofenneTiaBar_Expiry => ResourceManager.GetString("Str_ChartOptiofenneTiaBar_Expiry", resourceCulture);

    internal static string Str_ChartOptiofenneTiaBar_Strike => ResourceManager.GetString("Str_ChartOptiofenneTiaBar_Strike", resourceCulture);

    internal static string Str_ChartQuickTrader_Quantity => ResourceManager.GetString("Str_ChartQuickTrader_Quantity", resourceCulture);

    internal static string Str_ChartQuickTrader_QuickTraderLabel => ResourceManager.GetString("Str_ChartQuickTrader_QuickTraderLabel", resourceCulture);

    internal static string Str_ChartQuickTrader_Strategies => ResourceManager.GetString("Str_ChartQuickTrader_Strategies", resourceCulture);

    internal static string Str_ChartTraderBar_SelectStrategy => ResourceManager.GetString("Str_ChartTraderBar_SelectStrategy", resourceCulture);

    internal static string Str_Percent => ResourceManager.GetString("Str_Percent", resourceCulture);

    internal static string Str_Risk => ResourceManager.GetString("Str_Risk", resourceCulture);

    internal static string Str_Ticks => ResourceManager.GetString("Str_Ticks", resourceCulture);
}
