using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace ValbeZa.GuiManager.CaptionButtons
{
    /// <summary>
    /// Holds the extra buttons a window adds to the right of its caption bar.
    /// </summary>
    public class CaptionContainer : Component
    {
        public CaptionContainer(IContainer container)
        {
            container.Add(this);
            CaptionButtonRight = new CaptionButtonPosition(new CaptionBar());
        }

        public CaptionButtonPosition CaptionButtonRight { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (var button in CaptionButtonRight.OwnerCaptionBar.CaptionButtons.ToList())
                    button.Dispose();
            base.Dispose(disposing);
        }

        public sealed class CaptionButtonPosition
        {
            internal CaptionButtonPosition(CaptionBar ownerCaptionBar)
            {
                OwnerCaptionBar = ownerCaptionBar;
            }

            public CaptionBar OwnerCaptionBar { get; }
        }

        public sealed class CaptionBar
        {
            public CaptionButtonCollection CaptionButtons { get; } = new CaptionButtonCollection();
        }

        public sealed class CaptionButtonCollection : Collection<CaptionButton>
        {
            /// <summary>
            /// Hides the buttons of the document options (those of no kind and no image).
            /// </summary>
            public void HideDocumentOptions()
            {
                foreach (var button in this.Where(b => b.ButtonKind == CaptionButton.Kind.Custom && b.Image == null))
                    button.Visible = false;
            }
        }
    }
}
