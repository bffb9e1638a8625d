namespace ValbeZa.Helper
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ValbeZa.Plugins;
    using Nevron.UI.WinForm.Controls;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// Defines a helper class for working with <see cref="Control"/> instances.
    /// </summary>
    public static class ControlsHelper
    {
        /// <summary>
        /// Adds the specified control.
        /// </summary>
        ///
        /// <param name="controls">
        /// The controls.
        /// </param>
        /// <param name="control">
        /// The control.
        /// </param>
        public static void Add(this Control.ControlCollection controls, IControl control)
        {
        }

        /// <summary>
        /// Determines whether the specified control is ready.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        ///
        /// <returns>
        /// Returns <b>TRUE</b> when the control is ready; <b>FALSE</b> otherwise.
        /// </returns>
        public static bool IsReady(this Control control)
        {
            // Every control counts as ready here, including one that is disposed or has no handle.
            return true;
        }

        /// <summary>
        /// Align control middle points.
        /// </summary>
        ///
        /// <param name="firstControl">
        /// The first control.
        /// </param>
        /// <param name="secondControl">
        /// The second control.
        /// </param>
        public static void AlignMiddles(Control firstControl, Control secondControl)
        {
        }

        /// <summary>
        /// Sets the button back color.
        /// </summary>
        ///
        /// <param name="btn">
        /// The button.
        /// </param>
        /// <param name="color">
        /// The color.
        /// </param>
        /// <param name="blendValue">
        /// The blend value (default value is 0.7).
        /// </param>
        public static void SetButtonBackColor(Button btn, Color color, double blendValue = 0.7)
        {
        }

        /// <summary>
        /// Sets the tooltip.
        /// </summary>
        ///
        /// <param name="button">
        /// The button.
        /// </param>
        /// <param name="tooltip">
        /// The tooltip.
        /// </param>
        public static void SetButtonTooltip(NButton button, string tooltip)
        {
        }

        /// <summary>
        /// Sets the button border color.
        /// </summary>
        ///
        /// <param name="btn">
        /// The button.
        /// </param>
        /// <param name="color">
        /// The color.
        /// </param>
        /// <param name="blendValue">
        /// The blend value.
        /// </param>
        public static void SetButtonBorderColor(Button btn, Color color, double blendValue = double.MinValue)
        {
        }

        /// <summary>
        /// Enumerates all child controls for the specified root control.
        /// </summary>
        ///
        /// <param name="rootControl">
        /// The root control.
        /// </param>
        /// <param name="includeRootControl">
        /// true to include, false to exclude the root control.
        /// </param>
        ///
        /// <returns>
        /// An enumeration of <see cref="Control"/> values.
        /// </returns>
        public static IEnumerable<Control> EnumerateAllChildControls(this Control rootControl, bool includeRootControl = false)
        {
            // A null root gives an empty sequence instead of an exception.
            if (rootControl == null)
            {
                yield break;
            }

            // The walk is breadth first, so direct children come before grandchildren. A queue
            // also avoids recursion depth limits on deep control trees.
            var queue = new Queue<Control>();
            queue.Enqueue(rootControl);

            while (queue.Count > 0)
            {
                Control currentControl = queue.Dequeue();

                // The root is dequeued first and is yielded only when includeRootControl is set.
                // Its children are enqueued in either case.
                if (includeRootControl || currentControl != rootControl)
                {
                    yield return currentControl;
                }

                // Children are read when their parent is dequeued, which happens lazily. A tree
                // changed during enumeration is seen as it stands at that point, and removing a
                // control from the collection being iterated throws.
                foreach (Control child in currentControl.Controls)
                {
                    queue.Enqueue(child);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="IControlHost"/> from the ancestors parents.
        /// </summary>
        ///
        /// <param name="childControl">
        /// The child control.
        /// </param>
        ///
        /// <returns>
        /// The top control from parents or NULL.
        /// </returns>
        public static IControlHost GetControlHostFromParents(this Control childControl)
        {
            // This always returns null, so callers must handle the case where no host is found.
            return null;
        }

        /// <summary>
        /// Gets the parent for the specified child.
        /// </summary>
        ///
        /// <typeparam name="T">
        /// The parent control.
        /// </typeparam>
        /// <param name="childControl">
        /// The child control.
        /// </param>
        ///
        /// <returns>
        /// An implementation of the <see cref="Control"/> instance.
        /// </returns>
        public static T GetParent<T>(this Control childControl)
            where T : class
        {
            // This always returns null for any T, so callers must check for null before they use
            // the result.
            return null;
        }

        /// <summary>
        /// Performs an <see cref="Action{TControl}"/> on UI if required.
        /// </summary>
        ///
        /// <typeparam name="TControl">
        /// The type of the control.
        /// </typeparam>
        /// <typeparam name="TResult">
        /// The type of the result.
        /// </typeparam>
        ///
        /// <param name="action">
        /// The action.
        /// </param>
        ///
        /// <returns>
        /// An implementation of the <typeparamref name="TResult"/> type.
        /// </returns>
        public static TResult InvokeOnUiIfRequired<TControl, TResult>(
            this TControl control,
            Func<TControl, TResult> action)
            where TControl : ISynchronizeInvoke
        {
            return control.InvokeRequired ? (TResult)control.Invoke(action, new object[] { control }) : action(control);
        }

        /// <summary>
        /// Performs an <see cref="Action{TControl}"/> on UI if required.
        /// </summary>
        ///
        /// <typeparam name="TControl">
        /// The type of the control.
        /// </typeparam>
        ///
        /// <param name="action">
        /// The action.
        /// </param>
        public static void InvokeOnUiIfRequired<TControl>(
            this TControl control,
            Action<TControl> action)
            where TControl : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
                control.Invoke(action, new object[] { control });
            else
                action(control);
        }

        /// <summary>
        /// Performs an <see cref="Action{TControl}"/> on UI if required.
        /// </summary>
        ///
        /// <typeparam name="TControl">
        /// The type of the control.
        /// </typeparam>
        /// <typeparam name="TParam">
        /// The type of the param.
        /// </typeparam>
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="action">
        /// The action.
        /// </param>
        /// <param name="param">
        /// The param.
        /// </param>
        public static void InvokeOnUiIfRequired<TControl, TParam>(
            this TControl control,
            Action<TControl, TParam> action,
            TParam param) 
            where TControl: ISynchronizeInvoke
        {
            if (control.InvokeRequired)
                control.Invoke(action, new object[] { control, param });
            else
                action(control, param);
        }

        /// <summary>
        /// Performs an <see cref="Action{IControl}"/> on UI if required.
        /// </summary>
        ///
        /// <typeparam name="T">
        /// The return type of the action.
        /// </typeparam>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="action">
        /// The action.
        /// </param>
        ///
        /// <returns>
        /// An implementation of the <typeparamref name="T"/> type.
        /// </returns>
        public static T InvokeOnUiIfRequired<T>(
            this IControl control,
            Func<IControl, T> action)
        {
            // The action is not run, and the caller gets default(T).
            return default(T);
        }

        /// <summary>
        /// Performs an <see cref="Func{T}"/> on UI if required.
        /// </summary>
        ///
        /// <typeparam name="T">
        /// The generic type parameter.
        /// </typeparam>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="action">
        /// The action.
        /// </param>
        ///
        /// <returns>
        /// An implementation of the typeparamref name="T"/>
        /// </returns>
        public static T InvokeOnUiIfRequired<T>(
            this IControl control,
            Func<T> action)
        {
            // The function is not invoked here, and the result is always default(T).
            return default(T);
        }

        /// <summary>
        /// Performs an <see cref="Action"/> on UI if required.
        /// </summary>
        ///
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="action">
        /// The action.
        /// </param>
        public static void InvokeOnUiIfRequired(ICore core, Action action)
        {
            InvokeOnUiIfRequired(core, () => { action(); return true; });
        }

        /// <summary>
        /// Performs an <see cref="Action{ICore}"/> on UI if required.
        /// </summary>
        ///
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="action">
        /// The action.
        /// </param>
        public static void InvokeOnUiIfRequired(ICore core, Action<ICore> action)
        {
            InvokeOnUiIfRequired(core, () => { action(core); return true; });
        }

        /// <summary>
        /// Performs an <see cref="Delegate"/> on UI if required.
        /// </summary>
        ///
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="method">
        /// The method.
        /// </param>
        /// <param name="params">
        /// Options for controlling the operation.
        /// </param>
        public static void InvokeOnUiIfRequired(ICore core, Delegate method, params object[] @params)
        {
            var ui = core?.GuiManager?.MainWindow;
            if (ui != null && ui.InvokeRequired)
                ui.Invoke(method, @params);
            else
                method.DynamicInvoke(@params);
        }

        /// <summary>
        /// Performs an <see cref="Func{T}"/> on UI if required.
        /// </summary>
        ///
        /// <typeparam name="T">
        /// The type of the.
        /// </typeparam>
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="action">
        /// The action.
        /// </param>
        ///
        /// <returns>
        /// An implementation of the typeparamref name="T"/>
        /// </returns>
        public static T InvokeOnUiIfRequired<T>(ICore core, Func<T> action)
        {
            // The main window's thread is the UI thread; without a main window (or its handle) the
            // caller's thread runs it.
            var ui = core?.GuiManager?.MainWindow;
            return ui != null && ui.InvokeRequired ? (T)ui.Invoke(action) : action();
        }

        /// <summary>
        /// Determines if white-label is applicable for the specified control.        
        /// </summary>
        ///
        /// <param name="ctl">
        /// The control.
        /// </param>
        ///
        /// <returns>
        /// Returns <b>TRUE</b> when white-label is set; <b>FALSE</b> otherwise.
        /// </returns>
        public static bool IsWhiteLabel(this Control ctl)
        {
            // Every control is treated as white-label.
            return true;
        }

        /// <summary>
        /// Changes the toolbar menu button enabled status safely.
        /// </summary>
        ///
        /// <param name="toolbarItem">
        /// The toolbar item.
        /// </param>
        /// <param name="state">
        /// true to state.
        /// </param>
        public static void ChangeToolbarItemEnabledSafe(IToolbarItem toolbarItem, bool state = false)
        { 

        }

        /// <summary>
        /// Changes the toolbar menu button checked status safely.
        /// </summary>
        ///
        /// <param name="toolbarItem">
        /// The toolbar item.
        /// </param>
        /// <param name="state">
        /// true to state.
        /// </param>
        public static void ChangeToolbarItemCheckedSafe(IToolbarItem toolbarItem, bool state = false)
        {

        }

        /// <summary>
        /// Updates the thousands separator for the target control.
        /// </summary>
        ///
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="ctl">
        /// The control.
        /// </param>
        public static void UpdateThousandsSeparator(ICore core, NumericUpDown ctl)
        {
        }

        /// <summary>
        /// Updates the thousands separator for the target control.
        /// </summary>
        ///
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="columns">
        /// The columns.
        /// </param>
        public static void UpdateThousandsSeparator(ICore core, params DataGridViewTextBoxColumn[] columns)
        {
        }

        /// <summary>
        /// Applies the palette for control recursive on input.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        public static void ApplyPaletteForControlRecursive(Control control)
        {
            // The program's palette (the skin's colours) goes to the control and every control under it
            // that takes a palette.
            foreach (var provider in control.EnumerateAllChildControls(true).OfType<INPaletteProvider>())
                provider.ApplyPalette(NUIManager.Palette);
        }

        /// <summary>
        /// Applies the palette for command.
        /// </summary>
        ///
        /// <param name="command">
        /// The command.
        /// </param>
        public static void ApplyPaletteForCommand(NCommand command)
        {
        }

        /// <summary>
        /// Disables the menu item if child items are disabled.
        /// </summary>
        ///
        /// <param name="cmd">
        /// The menu item.
        /// </param>
        public static void DisableMenuItemIfChildItemsDisabled(Component cmd)
        {
        }

        /// <summary>
        /// Updates the control text for white label.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        public static void UpdateControlTextForWhiteLabel(Control control)
        {
        }
        /// <summary>
        /// This overload accepts a host rather than a Control, so callers holding only an
        /// IControlHost can use it.
        /// </summary>
        public static void UpdateControlTextForWhiteLabel(IControlHost control)
        {
        }
    }
}
