using System;
using System.Windows.Forms;
using ValbeZa.Controls;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class GridTextEditorTests
    {
        /// <summary>
        /// A letter typed into the grid's text editor goes on to the editor; Enter is still kept from the grid.
        /// </summary>
        [Fact]
        public void TypedLetterReachesTheEditor()
        {
            using (var form = new Form())
            {
                var editor = (TextBox)Activator.CreateInstance(typeof(AlroniaButton).Assembly.GetType("GridEditing.GridTextEditor"));
                form.Controls.Add(editor);
                form.Show();
                editor.Focus();

                var letter = Message.Create(editor.Handle, 0x0100, (IntPtr)Keys.A, IntPtr.Zero);
                var enter = Message.Create(editor.Handle, 0x0100, (IntPtr)Keys.Enter, IntPtr.Zero);
                Assert.False(editor.PreProcessMessage(ref letter));
                Assert.True(editor.PreProcessMessage(ref enter));
            }
        }
    }
}
