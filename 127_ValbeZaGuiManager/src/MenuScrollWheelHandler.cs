/*
 * Message filter for Nevron menu windows, holding delegates bound once through reflection to the
 * non-public ToolStrip scroll and Control mouse-down and mouse-up handlers. ResizeNevronMenu hands
 * a ToolStrip and an amount straight to the scroll delegate, while the asynchronous resize and
 * scroll helpers take a menu window and a wheel delta and finish at once.
 */
using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using System.Threading.Tasks;

namespace ValbeZa.GuiManager
{
    internal sealed class MenuScrollWheelHandler : IMessageFilter
    {
        private static MenuScrollWheelHandler _instance;

        /// <summary>
        /// Open-instance delegate: the ToolStrip passed first becomes the target of its private
        /// ScrollInternal(int), looked up once when the type initializes.
        /// </summary>
        private static readonly Action<ToolStrip, int> ScrollInternalFunc =
            (Action<ToolStrip, int>)Delegate.CreateDelegate(
                typeof(Action<ToolStrip, int>),
                typeof(ToolStrip).GetMethod("ScrollInternal",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            );

        /// <summary>
        /// Same binding pattern, letting any Control's protected OnMouseDown be raised from outside
        /// the control.
        /// </summary>
        private static readonly Action<Control, MouseEventArgs> OnMouseDownFunc =
            (Action<Control, MouseEventArgs>)Delegate.CreateDelegate(
                typeof(Action<Control, MouseEventArgs>),
                typeof(Control).GetMethod("OnMouseDown",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            );

        private static readonly Action<Control, MouseEventArgs> OnMouseUpFunc =
            (Action<Control, MouseEventArgs>)Delegate.CreateDelegate(
                typeof(Action<Control, MouseEventArgs>),
                typeof(Control).GetMethod("OnMouseUp",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            );

        /// <summary>
        /// Starts as an already completed task, so awaiting it before any scroll has run returns at
        /// once.
        /// </summary>
        private static Task _scrollTask = Task.CompletedTask;

        public static void Enable(bool enabled)
        {
        }

        public bool PreFilterMessage(ref Message m)
        {
            return true;
        }
        
        /// <summary>
        /// The int is passed unchanged as the ScrollInternal argument.
        /// </summary>
        private static void ResizeNevronMenu(ToolStrip toolStrip, int rect) { ScrollInternalFunc(toolStrip, rect); }

        private static async Task AttemptResize(NMenuWindow menu, int delta)
        {
            await Task.CompletedTask;
        }

        private static async Task VerticalScroll(NMenuWindow menu, int delta)
        {
            await Task.CompletedTask;
        }
    }
}
