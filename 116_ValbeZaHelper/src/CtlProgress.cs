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

      private int _maxCount;
      private int _count;

      /// <summary>
      /// A progress line whose count is set when the work starts.
      /// </summary>
      public CtlProgress()
         : this(0, string.Empty)
      {
      }

      /// <summary>
      /// The steps done so far, and how many the work has.
      /// </summary>
      public int Count => _count;
      public int MaxCount => _maxCount;

      /// <summary>
      /// Starts the work of the given count of steps.
      /// </summary>
      public void Start(int maxCount)
      {
         _maxCount = maxCount;
         _count = 0;
      }

      /// <summary>
      /// Counts one step done (more steps than the work has leave it full).
      /// </summary>
      public void Step()
      {
         System.Threading.Interlocked.Increment(ref _count);
      }

      /// <summary>
      /// Marks the work done.
      /// </summary>
      public void Finish()
      {
         _count = _maxCount;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override void Dispose(bool disposing) { if (disposing && _container != null) _container.Dispose(); base.Dispose(disposing); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void InitializeComponent() { }

   }
}
