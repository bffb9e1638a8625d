using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ValbeZa.OrderStream.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class Resources
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _culture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("ValbeZa.OrderStream.Properties.Resources", typeof(Resources).Assembly);

                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }

        internal static Bitmap Img_OrderStream
        {
            get { return (Bitmap)ResourceManager.GetObject("Img_OrderStream", _culture); }
        }

        internal static string Str_OrderStream_QuareviaDoNotProvideCorrectHistoryForTfMoreThan30Min
        {
            get { return ResourceManager.GetString("Str_OrderStream_QuareviaDoNotProvideCorrectHistoryForTfMoreThan30Min", _culture); }
        }

        internal static string Str_OrderStream_LoadingHistory
        {
            get { return ResourceManager.GetString("Str_OrderStream_LoadingHistory", _culture); }
        }

        internal static string Str_OrderStream_NoChartBars
        {
            get { return ResourceManager.GetString("Str_OrderStream_NoChartBars", _culture); }
        }

        internal static string Str_OrderStream_NotAvailable
        {
            get { return ResourceManager.GetString("Str_OrderStream_NotAvailable", _culture); }
        }

        internal static string Str_OrderStreamGui_Description
        {
            get { return ResourceManager.GetString("Str_OrderStreamGui_Description", _culture); }
        }

        internal static string Str_OrderStreamWorkOnlyWithRegularTimeFrames
        {
            get { return ResourceManager.GetString("Str_OrderStreamWorkOnlyWithRegularTimeFrames", _culture); }
        }

        internal static string Str_TradingPad_Description
        {
            get { return ResourceManager.GetString("Str_TradingPad_Description", _culture); }
        }

        internal static string Str_TradingPad_Name
        {
            get { return ResourceManager.GetString("Str_TradingPad_Name", _culture); }
        }
    }
}
