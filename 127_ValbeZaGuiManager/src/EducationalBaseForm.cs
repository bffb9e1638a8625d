/*
 * Base form for windows that offer education guides. On load it applies the white label styling,
 * then asks the core's education service for the guide that matches the window caption. On close
 * it removes the last provided guide, so each load is paired with one removal. An optional bulb
 * caption button asks for the same guide again when clicked. The core is read from
 * GuiManager.Current each time, so the null checks cover the case where there is no current
 * manager or no education service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using ValbeZa.GuiManager.CaptionButtons;
using CaptionButton = ValbeZa.GuiManager.CaptionButtons.CaptionButton;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// This class represents all Forms that will use the education functionality, provides support
    /// for the caption bar education bulb and overrides OnLoad to invoke the EducationProvider.
    /// Do not use if you do not need education support, use WorkspaceBaseForm instead
    /// </summary>
    public class EducationalBaseForm : WorkspaceBaseForm
    {
        /// <summary>
        /// Created on the first CreateBulbButton call together with its components container, and
        /// disposed in Dispose.
        /// </summary>
        private CaptionContainer captionContainer;
        private IContainer captionContainerComponents;
        /// <summary>
        /// Shared by all forms; each bulb button gets its own copy made from an HBITMAP.
        /// </summary>
        internal static readonly System.Drawing.Bitmap EducationBulbImage = ValbeZa.CommonResources.ImageResources.Img_Education_Bulb;

        protected EducationalBaseForm()
            : base()
        {

        }

        /// <summary>
        /// Styling runs before base.OnLoad, which raises the Load event, so Load handlers already
        /// see the added panel and fonts; the guide is requested last.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.InitWhitelabelStyle();
            base.OnLoad(e);
            var education = this.core?.Education;
            if (education == null)
            {
                return;
            }
            education.ProvideGuide(this.Text);
        }

        /// <summary>
        /// Runs two independent steps. The first applies when BackColor is set and the style is
        /// neither Office2003 nor Vista: it adds a fill-docked NPanel painted in BackColor, unless
        /// ContainsByType already reports an NPanel, which prevents duplicates.
        /// </summary>
        protected void InitWhitelabelStyle()
        {
            var style = ValbeZa.Helper.Settings.CurrentSettings.GraphicsStyleOfNormalForm;
            if (BackColor != Color.Empty && style != eGraphicsStyle.Office2003 && style != eGraphicsStyle.Vista)
            {
                if (!Controls.ContainsByType<NPanel>(true))
                {
                    Controls.Add(new NPanel
                    {
                        Dock = DockStyle.Fill,
                        BackgroundLayout = {InnerFillLayout = {BackgroundColor = BackColor}}
                    });
                }
            }

            // The second step applies only with the UltraDark style and colour scheme 1. It sets
            // the form font to Gotham Light 8.25, passes a 9.75 copy to the ChangeFont hook and
            // recolours every child control.
            if(style == eGraphicsStyle.UltraDark && ISecMasterCol == 1)
            {   // apply only WhiteLabel specific styles - workaround since we cannot use VS embedded NTables...
                Font = new Font(@"Gotham Light", 8.25f);
                ChangeFont(new Font(@"Gotham Light", 9.75f));
                ApplyWhitelabelStyle(this);
            }
        }

        /// <summary>
        /// Empty hook; subclasses override it to apply the larger white label font to their own
        /// controls.
        /// </summary>
        protected virtual void ChangeFont(Font font)
        {
        }

        private ICore core
        {
            get { return GuiManager.Current?.Core; }
        }

        /// <summary>
        /// The white label's colour scheme; 1 is the dark one.
        /// </summary>
        internal static int ISecMasterCol { get; set; }

        /// <summary>
        /// Walks the control tree depth first, giving every descendant a black background and white
        /// text; the form itself is not recoloured.
        /// </summary>
        private static void ApplyWhitelabelStyle(Control control)
        {
            foreach (Control child in control.Controls)
            {
                child.BackColor = Color.Black;
                child.ForeColor = Color.White;
                ApplyWhitelabelStyle(child);
            }
        }

        /// <summary>
        /// The guide is removed before base.OnClosed raises the Closed event.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            var education = this.core?.Education;
            if (education != null)
            {
                education.RemoveLastProvidedGuide();
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// Returns null when the core or its education service is missing, so callers must check
        /// the result. The caption container is reused across calls, and every call adds one more
        /// button to the right-hand caption bar. The offsets move the button from its default
        /// place.
        /// </summary>
        internal CaptionButton CreateBulbButton(ICore core, int adjustTop = 0, int adjustLeft = 0)
        {
            if (core?.Education == null)
                return null;
            if (this.captionContainer == null)
            {
                this.captionContainerComponents = new Container();
                this.captionContainer = new CaptionContainer(this.captionContainerComponents);
            }

            var bulb = new CaptionButton();
            bulb.ButtonClick += (sender, args) => this.ShowEducationGuide();
            // Copying through an HBITMAP gives each button its own Image instead of the shared
            // resource.
            bulb.Image = (Image)Image.FromHbitmap(EducationBulbImage.GetHbitmap());
            bulb.ToolTipText = "Show educational content for this guide";
            bulb.AdjustTopPosition(adjustTop);
            bulb.AdjustLeftPosition(adjustLeft);
            this.captionContainer.CaptionButtonRight.OwnerCaptionBar.CaptionButtons.Add(bulb);
            this.captionContainer.CaptionButtonRight.OwnerCaptionBar.CaptionButtons.HideDocumentOptions();
            return bulb;
        }

        protected override void Dispose(bool disposing)
        {
            this.captionContainer?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Repeats the load-time request with the current Text, so a caption changed after load
        /// asks for the matching guide.
        /// </summary>
        private void ShowEducationGuide()
        {
            if(this.core.Education != null)
            {
                ((IEducation) this.core.Education).ProvideGuide(this.Text);
            }
        }
    }
}
