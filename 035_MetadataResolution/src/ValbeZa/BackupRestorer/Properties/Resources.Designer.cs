namespace ValbeZa.BackupRestorer.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.BackupRestorer.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to The file '{0}' was not restored..
        /// </summary>
        internal static string Str_Program_WasNotRestored {
            get {
                return ResourceManager.GetString("Str_Program_WasNotRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The setup file is not in the backup. The installed setup will be started instead..
        /// </summary>
        internal static string Str_SetupFileIsNotBackuped {
            get {
                return ResourceManager.GetString("Str_SetupFileIsNotBackuped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restoring the backup, please wait....
        /// </summary>
        internal static string WaitWindow_Text {
            get {
                return ResourceManager.GetString("WaitWindow_Text", resourceCulture);
            }
        }
    }
}
