using ValbeZa.Controls;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{

    /// <summary>
    /// Shows one ad at a time as a square picture followed by its title, and rotates through them
    /// on a one-second timer.
    /// </summary>
    internal sealed class AdControlsContainer : StatusBarControlBase
    {
        #region Private variables

        private readonly List<AdPictureBoxContainer> _containers;

        /// <summary>
        /// Reset by every ShowContainer call and compared against the shown ad's VisibilityCycle.
        /// </summary>
        private DateTime _lastSwitchTime;

        private readonly ICore _core;

        private AlroniaStatusBar _statusBar;

        private System.ComponentModel.IContainer components;

        private AlroniaTimer _switchTimer;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the time that passed since the shown ad was switched
        /// </summary>
        private TimeSpan ElapsedSinceSwitch
        {
            get { return DateTime.Now - _lastSwitchTime; }
        }

        /// <summary>
        /// Gets the index of the shown ad, -1 if none is shown
        /// </summary>
        private int CurrentIndex
        {
            // The shown ad is the one whose label is parented here. This relies on label and
            // picture always being added and removed together.
            get { return _containers.FindIndex(c => c.Label.Parent == this); }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="statusBar">Reference to the status bar that hosts the ads</param>
        public AdControlsContainer(AlroniaStatusBar statusBar)
        {
            _statusBar = statusBar;
            _containers = new List<AdPictureBoxContainer>();
            InitializeComponent();
        }

        /// <summary>
        /// Entering construction event - do not remove
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _switchTimer = new AlroniaTimer();
            SuspendLayout();
            _switchTimer.Interval = 1000;
            _switchTimer.Tick += SwitchTimer_Tick;
            Name = "AdControlsContainer";
            ResumeLayout(false);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the control with the specified ads
        /// </summary>
        /// <param name="ads">Ads that should be shown in the control</param>
        public void SetAds(IEnumerable<IAd> ads)
        {
            // Stopped first so a tick cannot run against the list while it is being rebuilt.
            _switchTimer.Enabled = false;

            foreach (var container in _containers)
            {
                HideContainer(container);
                container.Label.Dispose();
                container.PictureBox.Dispose();
            }
            _containers.Clear();

            if (ads != null)
            {
                foreach (var ad in ads)
                {
                    // Null ads are skipped. A repeated ad keeps only its first occurrence.
                    if (ad != null && _containers.All(c => c.Ad != ad))
                    {
                        AddContainer(CreateContainer(ad));
                    }
                }
            }

            // With no ads this passes null, which hides everything and shows nothing.
            ShowContainer(_containers.FirstOrDefault());

            // The panel's neighbours limit how wide it may grow.
            var panels = _statusBar.Panels.Cast<Nevron.UI.WinForm.Controls.NStatusBarPanel>().ToList();
            var adsPanel = panels.OfType<AdsStatusBarPanel>().FirstOrDefault(p => p.ControlContainer == this);
            if (adsPanel != null)
            {
                int index = panels.IndexOf(adsPanel);
                UpdatePanelWidth(adsPanel,
                    index > 0 ? panels[index - 1] : null,
                    index < panels.Count - 1 ? panels[index + 1] : null);
            }

            // Rotation runs only with at least two ads.
            _switchTimer.Enabled = _containers.Count > 1;
        }

        #endregion

        #region Private methods

        private void AddContainer(AdPictureBoxContainer container)
        {
            container.PictureBox.SizeChanged += PictureBox_SizeChanged;
            _containers.Add(container);
        }

        private void UpdatePanelWidth(AdsStatusBarPanel panel, Nevron.UI.WinForm.Controls.NStatusBarPanel previousPanel, Nevron.UI.WinForm.Controls.NStatusBarPanel nextPanel)
        {
            // Example: status bar 1000, neighbours 200 and 350 gives a maximum of 450. A height of
            // 20 and a widest label of 180 need 200, so the panel becomes 200.
            int neighboursWidth = (previousPanel?.Width ?? 0) + (nextPanel?.Width ?? 0);
            int maximumWidth = Math.Max(0, _statusBar.Width - neighboursWidth);
            int requiredWidth = _containers.Count == 0
                ? 0
                : _containers.Max(c => ClientSize.Height + c.Label.PreferredWidth);

            // With no ads the panel width becomes 0.
            panel.Width = Math.Min(requiredWidth, maximumWidth);
        }

        private AdPictureBoxContainer CreateContainer(IAd ad)
        {
            var pictureBox = new PictureBox
            {
                Dock = DockStyle.Left,
                Width = ClientSize.Height,
                SizeMode = PictureBoxSizeMode.Zoom,
                ImageLocation = ad.FilePath
            };

            var label = new Label
            {
                Dock = DockStyle.Fill,
                AutoEllipsis = true,
                TextAlign = ContentAlignment.MiddleLeft,
                Text = ad.Text
            };

            // Each ad stays for 10 seconds. With a one-second tick the actual switch comes after
            // 10 to 11 seconds.
            return new AdPictureBoxContainer(label, pictureBox, ad)
            {
                VisibilityCycle = 10
            };
        }

        /// <summary>
        /// Keeps the ad pictures square
        /// </summary>
        private static void PictureBox_SizeChanged(object sender, EventArgs e)
        {
            // Setting Width raises SizeChanged again. The inequality check stops that second call
            // from looping.
            if (sender is PictureBox pictureBox && pictureBox.Width != pictureBox.Height)
            {
                pictureBox.Width = pictureBox.Height;
            }
        }

        /// <summary>
        /// Switches to the next ad when the shown one has been visible long enough
        /// </summary>
        private void SwitchTimer_Tick(object sender, EventArgs e)
        {
            if (_containers.Count < 2)
                return;

            int index = CurrentIndex;
            // When nothing is shown (index -1) this falls through and shows the first ad at once.
            if (index >= 0 && ElapsedSinceSwitch < TimeSpan.FromSeconds(_containers[index].VisibilityCycle))
                return;

            // Wraps around, e.g. with 3 ads index 2 moves to 0.
            ShowContainer(_containers[(index + 1) % _containers.Count]);
        }

        private void ShowContainer(AdPictureBoxContainer container)
        {
            foreach (var other in _containers)
            {
                if (other != container)
                    HideContainer(other);
            }

            // A container that is already shown is not added twice, but the switch time is still
            // reset.
            if (container != null && container.Label.Parent != this)
            {
                // The label goes in before the picture, so the left-docked picture is laid out
                // first and the fill-docked label takes the remaining width.
                Controls.Add(container.Label);
                Controls.Add(container.PictureBox);
            }

            _lastSwitchTime = DateTime.Now;
        }

        private static void HideContainer(AdPictureBoxContainer container)
        {
            // Controls without a parent are left untouched.
            container.Label.Parent?.Controls.Remove(container.Label);
            container.PictureBox.Parent?.Controls.Remove(container.PictureBox);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Keeps the ad pictures in sync with the new height
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            foreach (var container in _containers)
            {
                // Keeps every picture square when the status bar height changes.
                container.PictureBox.Width = ClientSize.Height;
            }
        }
        /// <summary>
        /// Method that is overriden and is used to dispose of the underlying resources
        /// and the controls that were used to show the ads
        /// </summary>
        /// <param name="disposing">If true the underlying components are diposed otherwise not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is disposed before the ad controls so no tick runs against them.
                _switchTimer?.Dispose();
                components?.Dispose();

                foreach (var container in _containers)
                {
                    HideContainer(container);
                    container.Label.Dispose();
                    container.PictureBox.Dispose();
                }
                _containers.Clear();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Nested class: AdPictureBoxContainer

        private class AdPictureBoxContainer
        {
            #region Private variables

            private int _visibilityCycle;

            #endregion
            /// <summary>
            /// default constructor
            /// </summary>
            /// <param name="label">Related ad title label</param>
            /// <param name="pictureBox">Picture box used to show the ad image</param>
            /// <param name="ad">Related ad</param>
            public AdPictureBoxContainer(Label label, PictureBox pictureBox, IAd ad)
            {
                Label = label;
                PictureBox = pictureBox;
                Ad = ad;
            }

            #region Public properties

            /// <summary>
            /// Gets/sets the visibility duration in seconds
            /// </summary>
            public int VisibilityCycle
            {
                get { return _visibilityCycle; }
                set { _visibilityCycle = value; }
            }

            /// <summary>
            /// Gets the related picturebox
            /// </summary>
            public PictureBox PictureBox
            {
                get;
            }

            /// <summary>
            /// Gets the related ad
            /// </summary>
            public IAd Ad
            {
                get;
            }

            /// <summary>
            /// Gets the related label
            /// </summary>
            public Label Label
            {
                get;
            }
            #endregion

            #region Overrides
            /// <summary>
            /// Retrieves the hash code
            /// </summary>
            /// <returns>Hash code for the object</returns>
            public override int GetHashCode()
            {
                // The hash code follows the ad, and is 0 when there is none.
                return Ad != null ? Ad.GetHashCode() : 0;
            }
            #endregion
        }

        #endregion
    }
}
