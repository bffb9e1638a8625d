using System.Reflection;
using ValbeZa.Plugins;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Copies the settings of a panel's workspace state to and from the panel: each public property
    /// the state class declares, where the panel has a public property of the same name and type.
    /// </summary>
    internal static class WorkspacePersistenceUtil
    {
        public static void State2Control(WorkspaceItemState state, object control)
        {
            if (state == null)
                return;
            foreach (var stateProperty in state.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                var controlProperty = GetMatching(control, stateProperty);
                if (controlProperty != null && controlProperty.GetSetMethod() != null && stateProperty.GetGetMethod() != null)
                    controlProperty.SetValue(control, stateProperty.GetValue(state));
            }
        }

        public static T Control2State<T>(object control) where T : WorkspaceItemState, new()
        {
            var state = new T();
            foreach (var stateProperty in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                var controlProperty = GetMatching(control, stateProperty);
                if (controlProperty != null && controlProperty.GetGetMethod() != null && stateProperty.GetSetMethod() != null)
                    stateProperty.SetValue(state, controlProperty.GetValue(control));
            }
            return state;
        }

        private static PropertyInfo GetMatching(object control, PropertyInfo stateProperty)
        {
            var controlProperty = control.GetType().GetProperty(stateProperty.Name, BindingFlags.Public | BindingFlags.Instance);
            return controlProperty != null && controlProperty.PropertyType == stateProperty.PropertyType && controlProperty.GetIndexParameters().Length == 0
                ? controlProperty
                : null;
        }
    }
}
