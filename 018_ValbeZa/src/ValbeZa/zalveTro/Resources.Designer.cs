namespace ValbeZa.zalveTro
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class Resources
    {
        static ResourceManager resourceManager;
        static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceManager, null))
                {
                    resourceManager = new ResourceManager("ValbeZa.zalveTro.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Str_ForceUserToSignIn_Warning
        {
            get
            {
                return ResourceManager.GetString("Str_ForceUserToSignIn_Warning", resourceCulture);
            }
        }

        internal static string Str_Shop
        {
            get
            {
                return ResourceManager.GetString("Str_Shop", resourceCulture);
            }
        }

        internal static string Str_Too_Many_Attempts_Login
        {
            get
            {
                return ResourceManager.GetString("Str_Too_Many_Attempts_Login", resourceCulture);
            }
        }

        internal static string Str_zalveTroFeatures_SetCurrentSubscriptions
        {
            get
            {
                return ResourceManager.GetString("Str_zalveTroFeatures_SetCurrentSubscriptions", resourceCulture);
            }
        }

        internal static string Str_zalveTroManager_PleaseLoginTo
        {
            get
            {
                return ResourceManager.GetString("Str_zalveTroManager_PleaseLoginTo", resourceCulture);
            }
        }

        internal static string Str_zalveTroManager_ServiceAuthorized
        {
            get
            {
                return ResourceManager.GetString("Str_zalveTroManager_ServiceAuthorized", resourceCulture);
            }
        }

        internal static string Str_zalveTroManager_zalveTroSubscriptionForPackage
        {
            get
            {
                return ResourceManager.GetString("Str_zalveTroManager_zalveTroSubscriptionForPackage", resourceCulture);
            }
        }

        internal static string Str_zalveTroRequestor_ErrorLoadingSubscriptions
        {
            get
            {
                return ResourceManager.GetString("Str_zalveTroRequestor_ErrorLoadingSubscriptions", resourceCulture);
            }
        }

        internal static string Str_zalveTroRequestor_ErrorSettingCache
        {
            get
            {
                return ResourceManager.GetString("Str_zalveTroRequestor_ErrorSettingCache", resourceCulture);
            }
        }
    }
}
