namespace ValbeZa.AlertManager.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.AlertManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap cancel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("cancel", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email {0} to {1} with subject: {2} {3} (Test Message).
        /// </summary>
        internal static string AlertManager_msg1 {
            get {
                return ResourceManager.GetString("AlertManager_msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Generated for {0}  {3} {1} at {2}.
        /// </summary>
        internal static string AlertManager_msg2 {
            get {
                return ResourceManager.GetString("AlertManager_msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Generated for {0}  Alert_{3}.{1} at {4} {2}.
        /// </summary>
        internal static string AlertManager_msg3 {
            get {
                return ResourceManager.GetString("AlertManager_msg3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Generated for {0}  {1} {2}.
        /// </summary>
        internal static string AlertManager_msg4 {
            get {
                return ResourceManager.GetString("AlertManager_msg4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Generated for {0}  Alert_{1} {2}.
        /// </summary>
        internal static string AlertManager_msg5 {
            get {
                return ResourceManager.GetString("AlertManager_msg5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert Generated for {0}  Alert_{1}.{2} index {3} {4}.
        /// </summary>
        internal static string AlertManager_msg6 {
            get {
                return ResourceManager.GetString("AlertManager_msg6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete selected alert?.
        /// </summary>
        internal static string CtlAddEditPriceAlert_msg1 {
            get {
                return ResourceManager.GetString("CtlAddEditPriceAlert_msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete selected alert?.
        /// </summary>
        internal static string CtlAddEditPriceAlert_msg2 {
            get {
                return ResourceManager.GetString("CtlAddEditPriceAlert_msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to cancel or delete selected alert(s)?.
        /// </summary>
        internal static string CtlAlerts_RemoveAlertsAsk {
            get {
                return ResourceManager.GetString("CtlAlerts_RemoveAlertsAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove alert?.
        /// </summary>
        internal static string CtlPriceAlerts_msg1 {
            get {
                return ResourceManager.GetString("CtlPriceAlerts_msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove alert?.
        /// </summary>
        internal static string CtlPriceAlerts_msg2 {
            get {
                return ResourceManager.GetString("CtlPriceAlerts_msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to days.
        /// </summary>
        internal static string CtlTimeAlerts_Days {
            get {
                return ResourceManager.GetString("CtlTimeAlerts_Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to hours.
        /// </summary>
        internal static string CtlTimeAlerts_Hours {
            get {
                return ResourceManager.GetString("CtlTimeAlerts_Hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to minutes.
        /// </summary>
        internal static string CtlTimeAlerts_Minutes {
            get {
                return ResourceManager.GetString("CtlTimeAlerts_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to months.
        /// </summary>
        internal static string CtlTimeAlerts_Monthes {
            get {
                return ResourceManager.GetString("CtlTimeAlerts_Monthes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove alert?.
        /// </summary>
        internal static string CtlTimeAlerts_msg1 {
            get {
                return ResourceManager.GetString("CtlTimeAlerts_msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove alert?.
        /// </summary>
        internal static string CtlTimeAlerts_msg2 {
            get {
                return ResourceManager.GetString("CtlTimeAlerts_msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to weeks.
        /// </summary>
        internal static string CtlTimeAlerts_Weeks {
            get {
                return ResourceManager.GetString("CtlTimeAlerts_Weeks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Img_PlaySoundButton {
            get {
                object obj = ResourceManager.GetObject("Img_PlaySoundButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert.
        /// </summary>
        internal static string Str_AlertManager_Alert {
            get {
                return ResourceManager.GetString("Str_AlertManager_Alert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \nEmail to {0} at {1}.
        /// </summary>
        internal static string Str_AlertManager_AlertMsg_EmailPart {
            get {
                return ResourceManager.GetString("Str_AlertManager_AlertMsg_EmailPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} alert {1} for {2} {3} at {4}.
        /// </summary>
        internal static string Str_AlertManager_AlertMsg_ReasonPart {
            get {
                return ResourceManager.GetString("Str_AlertManager_AlertMsg_ReasonPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  {0} at {1}{2}.
        /// </summary>
        internal static string Str_AlertManager_AlertMsg_SoundPart {
            get {
                return ResourceManager.GetString("Str_AlertManager_AlertMsg_SoundPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global.
        /// </summary>
        internal static string Str_AlertManager_Global {
            get {
                return ResourceManager.GetString("Str_AlertManager_Global", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NotGlobal.
        /// </summary>
        internal static string Str_AlertManager_NotGlobal {
            get {
                return ResourceManager.GetString("Str_AlertManager_NotGlobal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Events created!.
        /// </summary>
        internal static string Str_AlertManager_PriceAlertLogMsg_Main {
            get {
                return ResourceManager.GetString("Str_AlertManager_PriceAlertLogMsg_Main", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to recepient.
        /// </summary>
        internal static string Str_AlertManager_SendEmail_EmptyField {
            get {
                return ResourceManager.GetString("Str_AlertManager_SendEmail_EmptyField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your instrument {0} ({1}) was reached the price {2} at {3}.
        /// </summary>
        internal static string Str_AlertManager_SendEmail_PriceAlertBodyFormat {
            get {
                return ResourceManager.GetString("Str_AlertManager_SendEmail_PriceAlertBodyFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your price alert for instrument {0} was reached!.
        /// </summary>
        internal static string Str_AlertManager_SendEmail_PriceAlertSubjectFormat {
            get {
                return ResourceManager.GetString("Str_AlertManager_SendEmail_PriceAlertSubjectFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your instrument {0} ({1}) was reached the price {2} at {3}.
        /// </summary>
        internal static string Str_AlertManager_SendEmail_TimeAlertBodyFormat {
            get {
                return ResourceManager.GetString("Str_AlertManager_SendEmail_TimeAlertBodyFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your time alert for instrument {0} was reached!.
        /// </summary>
        internal static string Str_AlertManager_SendEmail_TimeAlertSubjectFormat {
            get {
                return ResourceManager.GetString("Str_AlertManager_SendEmail_TimeAlertSubjectFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your instrument {0} price alert ({1}) was reached the price {2} time: {3} .
        /// </summary>
        internal static string Str_AlertManager_SendMobileNotification_PriceAlertText_Format {
            get {
                return ResourceManager.GetString("Str_AlertManager_SendMobileNotification_PriceAlertText_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your instrument {0} time alert ({1}) was reached the price {2} .
        /// </summary>
        internal static string Str_AlertManager_SendMobileNotification_TimeAlertText_Format {
            get {
                return ResourceManager.GetString("Str_AlertManager_SendMobileNotification_TimeAlertText_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Alert Generated for {1} ({2}).
        /// </summary>
        internal static string Str_AlertManager_TimeAlertMsg_Main {
            get {
                return ResourceManager.GetString("Str_AlertManager_TimeAlertMsg_Main", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;html&gt;&lt;pre&gt;&lt;span class=&quot;Apple-style-span&quot; style=&quot; -webkit-text-size-adjust: auto;&quot;&gt;A popup window will appear to tell you the alert has been triggered but you will not be notified by email because you did not enter an Email address. &lt;font color=&quot;#0000ff&quot;&gt;&lt;i&gt;To receive email notifications, click the cancel button and correct the previous error.&lt;/i&gt;&lt;/font&gt;&lt;/span&gt;&lt;/pre&gt;&lt;/html&gt;.
        /// </summary>
        internal static string Str_CtlAddEditTimeAlert_CreateAlertWithoutEmailWarning {
            get {
                return ResourceManager.GetString("Str_CtlAddEditTimeAlert_CreateAlertWithoutEmailWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicator Alert.
        /// </summary>
        internal static string Str_CtlAdvancedAlert_IndicatorAlert {
            get {
                return ResourceManager.GetString("Str_CtlAdvancedAlert_IndicatorAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price Alert.
        /// </summary>
        internal static string Str_CtlAdvancedAlert_PriceAlert {
            get {
                return ResourceManager.GetString("Str_CtlAdvancedAlert_PriceAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Alert.
        /// </summary>
        internal static string Str_CtlAdvancedAlert_TimeAlert {
            get {
                return ResourceManager.GetString("Str_CtlAdvancedAlert_TimeAlert", resourceCulture);
            }
        }
    }
}
