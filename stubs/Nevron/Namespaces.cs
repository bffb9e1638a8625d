// Stand-in for the Nevron toolkit (not served by any package registry): the namespaces that the
// parts import but take no type from. Each holds one internal marker so that its using compiles.
namespace Nevron { internal static class NamespaceMarker { } }
namespace Nevron.Chart { internal static class NamespaceMarker { } }
namespace Nevron.Collections { internal static class NamespaceMarker { } }
namespace Nevron.ComponentModel { internal static class NamespaceMarker { } }
namespace Nevron.Draw { internal static class NamespaceMarker { } }
namespace Nevron.Drawing.Bitmaps { internal static class NamespaceMarker { } }
namespace Nevron.Gfx { internal static class NamespaceMarker { } }
namespace Nevron.Imaging.Office2007 { internal static class NamespaceMarker { } }
namespace Nevron.Licensing { internal static class NamespaceMarker { } }
namespace Nevron.Localization.Extensions
{
    /// <summary>Marks any control's text for translation, as the stand-in's NButton does for itself.</summary>
    public static class ControlTranslationExtensions
    {
        private static readonly global::System.Runtime.CompilerServices.ConditionalWeakTable<global::System.Windows.Forms.Control, string> ids =
            new global::System.Runtime.CompilerServices.ConditionalWeakTable<global::System.Windows.Forms.Control, string>();

        public static void SetNevronTranslationID(this global::System.Windows.Forms.Control control, string id)
        {
            ids.Remove(control);
            ids.Add(control, id);
        }
    }
}
namespace Nevron.Presentation { internal static class NamespaceMarker { } }
namespace Nevron.Presentation.GraphicsCore { internal static class NamespaceMarker { } }
namespace Nevron.Presentation.Text { internal static class NamespaceMarker { } }
namespace Nevron.Serialization { internal static class NamespaceMarker { } }
namespace Nevron.System { internal static class NamespaceMarker { } }
namespace Nevron.Transitions { internal static class NamespaceMarker { } }
namespace Nevron.UI.Command { internal static class NamespaceMarker { } }
namespace Nevron.UI.WinForm { internal static class NamespaceMarker { } }
namespace Nevron.UI.WinForm.Compatibility { internal static class NamespaceMarker { } }
namespace Nevron.UI.WinForm.Containers { internal static class NamespaceMarker { } }
namespace Nevron.UI.WinForm.Editors { internal static class NamespaceMarker { } }
namespace Nevron.UI.WinForm.Shapes { internal static class NamespaceMarker { } }
namespace Nevron.UI.WinForm.Windows { internal static class NamespaceMarker { } }
