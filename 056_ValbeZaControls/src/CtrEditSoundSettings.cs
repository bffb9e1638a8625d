/*
 * Lets the user pick a sound, preview it and read the choice back as sound settings. The list
 * holds a blank entry, a beep entry, a wave-with-parameters entry and the .wav files found in the
 * sounds folder. SetSoundSettings keeps the given settings and shows their sound name.
 * GetSoundSettings builds a new settings object from the combo text plus the beep and repeat
 * values of the kept settings. OnLoad fills the list before it attaches the handlers. The checkbox
 * enables or disables both picking and Play, and Hide/ShowCheckBox shift the combo to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using System.Media;
using System.IO;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValmeTor.PreferenceManager;
using RES = ValbeZa.Controls.Properties.Resources;

namespace ValbeZa.Controls
{
    public class CtrEditSoundSettings : AlroniaBaseUserControl
    {
        /// <summary>
        /// Only read, never written here. It supplies the beep and repeat values in
        /// GetSoundSettings; while null, those values keep their SoundSettings defaults.
        /// </summary>
        private ISoundSettings m_SoundSettings;

        private IContainer components;
        private NCheckBox ckbPlaySound;
        private AlroniaComboBox cmbSoundSelection;
        private NButton btnSound;
        private NButton btnSettings;

        public CtrEditSoundSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives access to the plugin core for the sounds folder and for playback.
        /// </summary>
        private static ICore Core
        {
            get { return Plugins.Core.Instance; }
        }

        /// <summary>
        /// Loads the parameters for the sound.
        /// </summary>
        public void SetSoundSettings(ISoundSettings settings)
        {
            m_SoundSettings = settings;
            // A null argument clears the kept settings but leaves the combo text unchanged.
            if (settings != null)
                cmbSoundSelection.Text = settings.Sound;
        }

        /// <summary>
        /// aktualisiert die Listbox mit Sounds
        /// </summary>
        private void RefreshSoundSelection()
        {
            // Clearing first keeps repeated refreshes from duplicating entries. The blank first
            // entry stands for no sound, and with it selected the SelectedValueChanged handler
            // disables Play.
            cmbSoundSelection.Items.Clear();
            cmbSoundSelection.Items.Add("");
            cmbSoundSelection.Items.Add(new TypeDropDownBinding(RES.BEEP));
            cmbSoundSelection.Items.Add(new TypeDropDownBinding(RES.WAVE_WITH_PARAMETERS));

            try
            {
                // Only .wav files directly in the folder are listed, by bare name: "alarm.wav"
                // shows as "alarm".
                var wavefilenames = Directory.GetFiles(
                      Core.Settings.SoundsDir, @"*.wav");
                foreach (var item in wavefilenames)
                {
                    cmbSoundSelection.Items.Add(Path.GetFileNameWithoutExtension(item));
                }
            }
            catch (Exception e)
            {
                // On failure the three fixed entries stay in the list, so the control remains
                // usable.
                Log.Print(Log.COMPONENT_CONTROLS,
                    Log.STATE_ERROR,
                    "RefreshSoundSelection() production of list went wrong " + e.ToString());

                //Könnte nämlich schief gehen, wenn der Folder nicht angelegt wäre.
            }


        }

        /// <summary>
        /// Returns the settings for the sound.
        /// </summary>
        public ISoundSettings GetSoundSettings()
        {
            //Ich erstelle mir eine Kopie, damit die Daten, sofern zugewiesen nicht verändert werden im Fall des Falles.
            ISoundSettings ko;
            // A new object on every call, so callers can change the result without touching
            // m_SoundSettings.
            ko = new SoundSettings();
            ko.Sound = cmbSoundSelection.Text;
            // Without kept settings only Sound is filled in.
            if (m_SoundSettings != null)
            {
                ko.BeepFrequency = m_SoundSettings.BeepFrequency;
                ko.BeepMilliseconds = m_SoundSettings.BeepMilliseconds;
                ko.Repeatitions = m_SoundSettings.Repeatitions;
                ko.IntervalSeconds = m_SoundSettings.IntervalSeconds;
            }

            return ko;
        }

        public void HideCheckBox()
        {
            this.ckbPlaySound.Visible = false;
            ResetLayout();
        }

        public void ShowCheckBox()
        {
            this.ckbPlaySound.Visible = true;
            ResetLayout();
        }

        /// <summary>
        /// With the checkbox shown at (3,3), the combo starts at x=22 to its right; with it hidden,
        /// the combo moves to x=3. Only locations change, and sizes stay as InitializeComponent set
        /// them.
        /// </summary>
        private void ResetLayout()
        {
            this.cmbSoundSelection.SuspendLayout();
            Point ptPlaySound;
            Point ptCmbSoundSel;
            if (this.ckbPlaySound.Visible == true)
            {
                ptPlaySound = new Point(3, 3);
                ptCmbSoundSel = new Point(22, 0);
            }
            else
            {
                ptPlaySound = new Point(0, 0);
                ptCmbSoundSel = new Point(3, 0);
            }
            this.ckbPlaySound.Location = ptPlaySound;
            this.cmbSoundSelection.Location = ptCmbSoundSel;
            this.cmbSoundSelection.ResumeLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Filling the list before attaching handlers keeps the refresh from firing
            // SelectedValueChanged logic.
            RefreshSoundSelection();

            cmbSoundSelection.SelectedValueChanged += CmbSoundSelection_SelectedValueChanged;
            btnSound.Click += BtnSound_Click;
            ckbPlaySound.CheckedChanged += CkbPlaySound_Changed;
        }

        private void CmbSoundSelection_SelectedValueChanged(object sender, EventArgs e)
        {
            // Play is enabled only when the combo shows non-empty text, so selecting the blank
            // entry disables it.
            btnSound.Enabled = !string.IsNullOrEmpty(cmbSoundSelection.Text);
        }

        private void BtnSound_Click(object sender, EventArgs e)
        {
            ISoundSettings SSfromUI = this.GetSoundSettings();
            // When nothing is selected from the list, the typed text is taken, so a typed beep name
            // is handled like the listed one.
            if (((String) this.cmbSoundSelection.SelectedValue ?? this.cmbSoundSelection.Text) == RES.BEEP)
            {
                //ist aus SoundHelper,das ist dasselbe, als wenn dort natürlich die typeBox gelesen und übergeben wird.
                Console.Beep(SSfromUI.BeepFrequency, SSfromUI.BeepMilliseconds);
                // The click handler waits here on the UI thread for IntervalSeconds before
                // returning; a value of 2 waits two seconds.
                Thread.Sleep(TimeSpan.FromSeconds(SSfromUI.IntervalSeconds));
                return;
            }
            Log.Print(Log.COMPONENT_CONTROLS, Log.STATE_DEBUG, "DEBUG starting saved sound was pressend: " + ((String) this.cmbSoundSelection.SelectedValue ?? this.cmbSoundSelection.Text));
            // Every other choice, a .wav name or the wave-with-parameters entry, is handed by name
            // to the sounds manager.
            Core.SoundsManager.PlaySound(SSfromUI.Sound, true);
        }

        private void CkbPlaySound_Changed(object sender, EventArgs e)
        {
            bool isRowChecked = this.ckbPlaySound.Checked;
            // Checking enables both picking and Play, even when the combo text is empty;
            // unchecking disables both.
            if (isRowChecked == true)
            {
                this.cmbSoundSelection.Enabled = true;
                this.btnSound.Enabled = true;
            }
            else
            {
                this.cmbSoundSelection.Enabled = false;
                this.btnSound.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The checkbox starts checked, and ResetLayout runs here so the initial positions fit a
        /// visible checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ckbPlaySound = new NCheckBox();
            this.cmbSoundSelection = new AlroniaComboBox();
            this.btnSound = new NButton();
            this.btnSettings = new NButton();
            this.SuspendLayout();
            this.ckbPlaySound.Name = "ckbPlaySound";
            this.cmbSoundSelection.Name = "cmbSoundSelection";
            this.btnSound.Name = "btnSound";
            this.btnSettings.Name = "btnSettings";
            this.ckbPlaySound.Size = new Size(16, 16);
            this.ckbPlaySound.Checked = true;
            this.cmbSoundSelection.Size = new Size(150, 21);
            this.btnSound.Text = "Play";
            this.btnSound.Bounds = new Rectangle(176, 0, 40, 21);
            this.btnSettings.Text = "...";
            this.btnSettings.Bounds = new Rectangle(218, 0, 24, 21);
            this.Size = new Size(244, 22);
            this.Controls.Add(this.ckbPlaySound);
            this.Controls.Add(this.cmbSoundSelection);
            this.Controls.Add(this.btnSound);
            this.Controls.Add(this.btnSettings);
            this.Name = "CtrEditSoundSettings";
            this.ResetLayout();
            this.ResumeLayout(false);
        }
    }
}
