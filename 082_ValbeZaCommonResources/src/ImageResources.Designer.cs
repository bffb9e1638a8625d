namespace ValbeZa.CommonResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ImageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.CommonResources.ImageResources", typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Icon hangup {
            get {
                object obj = ResourceManager.GetObject("hangup", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Alert {
            get {
                object obj = ResourceManager.GetObject("Img_Alert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Allow {
            get {
                object obj = ResourceManager.GetObject("Img_Allow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_AT_logo_color {
            get {
                object obj = ResourceManager.GetObject("Img_AT_logo_color", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_AT_logo_transparent {
            get {
                object obj = ResourceManager.GetObject("Img_AT_logo_transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Chart {
            get {
                object obj = ResourceManager.GetObject("Img_Chart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Delete {
            get {
                object obj = ResourceManager.GetObject("Img_Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Dividends {
            get {
                object obj = ResourceManager.GetObject("Img_Dividends", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Earnings {
            get {
                object obj = ResourceManager.GetObject("Img_Earnings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Edit {
            get {
                object obj = ResourceManager.GetObject("Img_Edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Education_Bulb {
            get {
                object obj = ResourceManager.GetObject("Img_Education_Bulb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_FundamentalsPad {
            get {
                object obj = ResourceManager.GetObject("Img_FundamentalsPad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_ValbeZa {
            get {
                object obj = ResourceManager.GetObject("Img_General_ValbeZa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_Change {
            get {
                object obj = ResourceManager.GetObject("Img_General_Change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_DotGreen {
            get {
                object obj = ResourceManager.GetObject("Img_General_DotGreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_dotorange {
            get {
                object obj = ResourceManager.GetObject("Img_General_dotorange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_DotTransparentOrange {
            get {
                object obj = ResourceManager.GetObject("Img_General_DotTransparentOrange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_loading {
            get {
                object obj = ResourceManager.GetObject("Img_General_loading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_play {
            get {
                object obj = ResourceManager.GetObject("Img_General_play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_Refresh {
            get {
                object obj = ResourceManager.GetObject("Img_General_Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_RSS {
            get {
                object obj = ResourceManager.GetObject("Img_General_RSS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_General_Settings {
            get {
                object obj = ResourceManager.GetObject("Img_General_Settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Info {
            get {
                object obj = ResourceManager.GetObject("Img_Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_InstrumentList {
            get {
                object obj = ResourceManager.GetObject("Img_InstrumentList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_InstrumentManager {
            get {
                object obj = ResourceManager.GetObject("Img_InstrumentManager", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_OptionsChain {
            get {
                object obj = ResourceManager.GetObject("Img_OptionsChain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_OptionsTrader {
            get {
                object obj = ResourceManager.GetObject("Img_OptionsTrader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Save {
            get {
                object obj = ResourceManager.GetObject("Img_Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Screener {
            get {
                object obj = ResourceManager.GetObject("Img_Screener", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_Search {
            get {
                object obj = ResourceManager.GetObject("Img_Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_SortAscending {
            get {
                object obj = ResourceManager.GetObject("Img_SortAscending", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_SortDescending {
            get {
                object obj = ResourceManager.GetObject("Img_SortDescending", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_TY_logo_black {
            get {
                object obj = ResourceManager.GetObject("Img_TY_logo_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Img_TY_logo_white {
            get {
                object obj = ResourceManager.GetObject("Img_TY_logo_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ZendaRia_NoImageAvailable {
            get {
                object obj = ResourceManager.GetObject("ZendaRia_NoImageAvailable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
