using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace ValbeZa.DOM.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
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
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ValbeZa.DOM.Properties.Resources", typeof(Resources).Assembly);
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

		internal static string DOMContextMenu_Held
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("DOMContextMenu_Held", resourceCulture);
			}
		}

		internal static string DOMContextMenu_Hold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("DOMContextMenu_Hold", resourceCulture);
			}
		}

		internal static string DOMManager_DOM_Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("DOMManager_DOM_Name", resourceCulture);
			}
		}

		internal static Bitmap Img_Accept
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ResourceManager.GetObject("Img_Accept", resourceCulture);
			}
		}

		internal static Bitmap Img_CancelOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ResourceManager.GetObject("Img_CancelOrder", resourceCulture);
			}
		}

		internal static Bitmap Img_SuperDOM
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)ResourceManager.GetObject("Img_SuperDOM", resourceCulture);
			}
		}

		internal static string Str_BuyLimitAtAsk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_BuyLimitAtAsk", resourceCulture);
			}
		}

		internal static string Str_BuyLimitAtBid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_BuyLimitAtBid", resourceCulture);
			}
		}

		internal static string Str_DOMContextMenu_HideQuickTradingButtons
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_DOMContextMenu_HideQuickTradingButtons", resourceCulture);
			}
		}

		internal static string Str_DOMContextMenu_HideTimeSales
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_DOMContextMenu_HideTimeSales", resourceCulture);
			}
		}

		internal static string Str_DOMContextMenu_ShowQuickTradingButtons
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_DOMContextMenu_ShowQuickTradingButtons", resourceCulture);
			}
		}

		internal static string Str_DOMContextMenu_ShowTimeSales
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_DOMContextMenu_ShowTimeSales", resourceCulture);
			}
		}

		internal static string Str_DomProperties_Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_DomProperties_Title", resourceCulture);
			}
		}

		internal static string Str_SellLimitAtAsk
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_SellLimitAtAsk", resourceCulture);
			}
		}

		internal static string Str_SellLimitAtBid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_SellLimitAtBid", resourceCulture);
			}
		}

		internal static string Str_TimeSalesProperties_Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_TimeSalesProperties_Title", resourceCulture);
			}
		}

		internal static string TimesAndSales_Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("TimesAndSales_Name", resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}
	}
}
