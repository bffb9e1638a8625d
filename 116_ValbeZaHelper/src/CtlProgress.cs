using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using JetBrains.Annotations;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Helper
{
   /// <summary>
   /// Displays a status line with progressbar.
   /// </summary>
   public class CtlProgress : UserControl
   {
      /// <summary>
      /// Holds components created by the designer so they can be disposed with the control.
      /// </summary>
      private IContainer _container;
      private Label _lblCount;
      private NProgressBar _progdBar;
      private Label _lblNumbers;

      /// <summary>
      /// Create ProgressBar on the top of the Form.
      /// </summary>
      /// <param name="maxCount">The maximum count of the progress.</param>
      /// <param name="text">Description of the action.</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CtlProgress([NotNull] int maxCount,
                         [NotNull] string text)
      {
         // Child controls must exist before any count or text is shown.
         InitializeComponent();
      }

      /// <summary>
      /// Advances progress by one step and shows the given text.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void AddCount([NotNull] string text) { }

      /// <summary>
      /// Removes the status line from view when the work is finished.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Disappear() { }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override void Dispose(bool disposing) { }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void InitializeComponent() { }

   }
}
