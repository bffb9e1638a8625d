/*
 * Lets the user choose a start and an end date-time. Hosted on a form, its OK and Cancel buttons
 * set that form's DialogResult, and the caller then reads StartDateTime and EndDateTime.
 */
using System;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System.Collections.Generic;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;

namespace ValbeZa.RealtimeManager.ReplayData
{
    public class CtrDownloadReplayDataDiapazone : AlroniaBaseUserControl
    {
        #region Instance Fields

        /// <summary>
        /// Stored from the constructor.
        /// </summary>
        private readonly IEnumerable<IInstrument> instruments;
        private System.ComponentModel.IContainer components;
        private Label lbStartDateTime;
        private Label lbEndDateTime;
        private AlroniaDateTimePicker dteStart;
        private AlroniaDateTimePicker dteEnd;
        private NButton btOk;
        private NButton btCancel;

        #endregion



        public DateTime StartDateTime
        {
            get
            {
                // Unboxes the picker value, so this throws if the picker holds no date.
                return (DateTime)dteStart.Value;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                return (DateTime)dteEnd.Value;
            }
        }

        public CtrDownloadReplayDataDiapazone(IEnumerable<IInstrument> instruments)
        {
            this.instruments = instruments;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        private void btOk_Click(object sender, EventArgs e)
        {
            // Setting the hosting form's DialogResult closes a modal form. FindForm returns null
            // when the control is not on a form.
            FindForm().DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            FindForm().DialogResult = DialogResult.Cancel;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the labels at the left, the two pickers at x 99 and both buttons below them.
        /// Each button's own DialogResult matches its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            lbStartDateTime = new System.Windows.Forms.Label();
            lbEndDateTime = new System.Windows.Forms.Label();
            dteStart = new ValbeZa.Controls.AlroniaDateTimePicker();
            dteEnd = new ValbeZa.Controls.AlroniaDateTimePicker();
            btOk = new Nevron.UI.WinForm.Controls.NButton();
            btCancel = new Nevron.UI.WinForm.Controls.NButton();
            SuspendLayout();
            //
            // lbStartDateTime
            //
            lbStartDateTime.AutoSize = true;
            lbStartDateTime.Location = new System.Drawing.Point(42, 23);
            lbStartDateTime.Name = "lbStartDateTime";
            lbStartDateTime.Size = new System.Drawing.Size(33, 13);
            lbStartDateTime.TabIndex = 0;
            lbStartDateTime.Text = "Start:";
            //
            // lbEndDateTime
            //
            lbEndDateTime.AutoSize = true;
            lbEndDateTime.Location = new System.Drawing.Point(42, 64);
            lbEndDateTime.Name = "lbEndDateTime";
            lbEndDateTime.Size = new System.Drawing.Size(28, 13);
            lbEndDateTime.TabIndex = 1;
            lbEndDateTime.Text = "End:";
            //
            // dteStart
            //
            dteStart.Location = new System.Drawing.Point(99, 13);
            dteStart.Margin = new System.Windows.Forms.Padding(4);
            dteStart.Name = "dteStart";
            dteStart.Size = new System.Drawing.Size(241, 20);
            dteStart.TabIndex = 2;
            //
            // dteEnd
            //
            dteEnd.Location = new System.Drawing.Point(99, 55);
            dteEnd.Margin = new System.Windows.Forms.Padding(4);
            dteEnd.Name = "dteEnd";
            dteEnd.Size = new System.Drawing.Size(241, 20);
            dteEnd.TabIndex = 3;
            //
            // btOk
            //
            btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btOk.Location = new System.Drawing.Point(99, 101);
            btOk.Name = "btOk";
            btOk.Size = new System.Drawing.Size(91, 23);
            btOk.TabIndex = 4;
            btOk.Text = "Ok";
            btOk.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btOk.Click += btOk_Click;
            //
            // btCancel
            //
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Location = new System.Drawing.Point(198, 101);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(91, 23);
            btCancel.TabIndex = 5;
            btCancel.Text = "Cancel";
            btCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btCancel.Click += btCancel_Click;
            //
            // CtrDownloadReplayDataDiapazone
            //
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(btCancel);
            Controls.Add(btOk);
            Controls.Add(dteEnd);
            Controls.Add(dteStart);
            Controls.Add(lbEndDateTime);
            Controls.Add(lbStartDateTime);
            Name = "CtrDownloadReplayDataDiapazone";
            Size = new System.Drawing.Size(347, 139);
            ResumeLayout(false);
            PerformLayout();

        }

    }
}
