/*
 * Reaches private members of Nevron and plugin types through reflection to read or set their
 * state. Members are looked up by name at run time, so when a name does not match, GetField,
 * GetProperty or GetConstructor returns null and the call that follows throws
 * NullReferenceException.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.Extensions
{
    public static class NevronReflectionExtensions
    {
        /// <summary>
        /// Writes the checked field directly rather than going through a property.
        /// </summary>
        public static void SetNevronChecked(this NCommand command, bool state)
        {
            typeof(NCommand).GetField("m_Checked", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(command, state);
        }

        /// <summary>
        /// isUpper picks the scroll-up label, otherwise the scroll-down label; the field is
        /// declared on NMenu and read from the given menu.
        /// </summary>
        public static Label GetLabel(this NMenuWindow menu, bool isUpper)
        {
            var indicatorField = typeof(NMenu).GetField("m_ScrollUpLabel", BindingFlags.Instance | BindingFlags.NonPublic);

            if (!isUpper)
                indicatorField = typeof(NMenu).GetField("m_ScrollDownLabel", BindingFlags.Instance | BindingFlags.NonPublic);

            return (Label)indicatorField.GetValue(menu);
        }

        public static ToolbarCommand PerformCloneNCommand(NCommand from, ToolbarCommand tCommand)
        {
            var constructor = typeof(Toolbar).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(ToolbarCommand) }, null);

            return (ToolbarCommand)constructor.Invoke(new object[] { from });
        }

        public static bool IsHowered(this NListBoxItem item)
        {
            return (bool)typeof(NListBoxItem).GetField("isHovered", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
        }

        public static void SetIsVisible(ValbeZa.Plugins.CommandBase mainToolbarItem, bool isVisible)
        {
            ((NCommand)(typeof(ValbeZa.Plugins.CommandBase).GetProperty("NCommand", BindingFlags.Instance | BindingFlags.Public |BindingFlags.NonPublic).GetValue(mainToolbarItem))).IsVisible = isVisible;
        }
        
    }
}
