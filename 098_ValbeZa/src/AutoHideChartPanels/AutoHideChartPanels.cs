/*
 * Gives all auto-hide chart panels one shared 15×15 button, loaded with the AutoHideOn image, and
 * a bitmap of the same size, both built once in the static constructor before any instance is
 * used. Each instance implements IChartPanelObject: it exposes the panel's stored state and
 * location, and its painting, hit-testing, selection and bounds methods each take the ChartPanel
 * to work against.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DRASALIA;
using Nevron.UI.WinForm.Controls;
namespace AutoHideChartPanels
{
  internal sealed partial class AutoHideChartPanel : Taggable, IChartPanelObject
  {
    /// <summary>
    /// Static and readonly, so all panels share this one button; it is set up once and never
    /// replaced.
    /// </summary>
    private static readonly NButton autoHideButton;
    private static readonly Bitmap buttonImage;

    static AutoHideChartPanel()
    {
      // One size feeds both the button and the bitmap, so changing it here keeps the two areas
      // matched at 15 by 15 pixels.
      var a = new Size(15, 15);
      autoHideButton = new NButton()
      {
        BackgroundImageLayout = ImageLayout.None,
        Image = ValbeZa.ChartManager.Properties.Resources.AutoHideOn,
        ImageAlign = ContentAlignment.MiddleCenter,
        Size = a,
        UseVisualStyleBackColor = false,
      };
      autoHideButton.ButtonProperties.BorderOffset = 0;
      // Forces the button and its handle to be created during type initialization rather than
      // later.
      autoHideButton.CreateControl();
      // Built from the same size value, so it matches the button.
      buttonImage = new Bitmap(a.Width, a.Height);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddStateChanged(EventHandler a) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveStateChanged(EventHandler a) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsVisible()
    {
      return default(bool);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetVisible(bool a) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PanelState GetState()
    {
      return state;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetState(PanelState a) { }

    public PanelLocation Location
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Returns the stored location directly, with no side effects.
        return location;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { }
    }

    public Type ObjectType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
public void Paint(ChartPanel a, PaintEventArgs b) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
private void PaintButton(ChartPanel a, Graphics b) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
private Rectangle GetButtonRectangle(ChartPanel a) {
      return default(Rectangle);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
public bool MouseTest(ChartPanel a, ChartPanel b, int c, int d, MouseOperation e) {
      return default(bool);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
public void OnSelect(bool a, ChartPanel b) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
public ProjectionRectangle GetBounds(ChartPanel a, bool b = false) {
      return default(ProjectionRectangle);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
public void Sync(IChartPanelObject a) { }
  }
}
