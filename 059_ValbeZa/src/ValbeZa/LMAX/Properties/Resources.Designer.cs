namespace ValbeZa.LMAX.Properties;


[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Resources
{
    private static System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (ReferenceEquals(resourceMan, null))
            {
                resourceMan = new global::System.Resources.ResourceManager("ValbeZa.LMAX.Properties.Resources", typeof(Resources).Assembly);
            }

            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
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

    internal static string broker_disclaimer_lmax
    {
        get
        {
            return ResourceManager.GetString("broker_disclaimer_lmax", resourceCulture);
        }
    }

    internal static string Str_CtlFixActivation_EnterEmailAddress
    {
        get
        {
            return ResourceManager.GetString("Str_CtlFixActivation_EnterEmailAddress", resourceCulture);
        }
    }

    internal static string Str_LmaxNetClient_InvalidInstrument_Format
    {
        get
        {
            return ResourceManager.GetString("Str_LmaxNetClient_InvalidInstrument_Format", resourceCulture);
        }
    }
}
