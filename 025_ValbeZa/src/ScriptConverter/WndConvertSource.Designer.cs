namespace ValbeZa.ScriptConverter
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Nevron.UI.WinForm.Controls;

    partial class WndConvertSource : global::Nevron.UI.WinForm.Controls.NForm
    {
        #region Constructors...

        protected override void Dispose(bool disposing)
        {
          if (disposing && (components != null))
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        private void InitializeComponent()

        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndConvertSource));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.txtSource = new Nevron.UI.WinForm.Controls.NTextBox();
            this.txtOutput = new Nevron.UI.WinForm.Controls.NTextBox();
            this.pbProgress = new Nevron.UI.WinForm.Controls.NProgressBar();
            this.btnShowLog = new Nevron.UI.WinForm.Controls.NButton();
            this.btnConvert = new Nevron.UI.WinForm.Controls.NButton();
            this.txtLog = new Nevron.UI.WinForm.Controls.NTextBox();
            this.btnSelectOutput = new Nevron.UI.WinForm.Controls.NButton();
            this.lOutput = new System.Windows.Forms.Label();
            this.lSource = new System.Windows.Forms.Label();
            this.btnSelectSourceFolder = new Nevron.UI.WinForm.Controls.NButton();
            this.btnSelectSourceFile = new Nevron.UI.WinForm.Controls.NButton();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.txtSource, 1, 0);
            this.tlpMain.Controls.Add(this.txtOutput, 1, 3);
            this.tlpMain.Controls.Add(this.pbProgress, 0, 5);
            this.tlpMain.Controls.Add(this.btnShowLog, 0, 6);
            this.tlpMain.Controls.Add(this.btnConvert, 3, 6);
            this.tlpMain.Controls.Add(this.txtLog, 0, 4);
            this.tlpMain.Controls.Add(this.btnSelectOutput, 4, 3);
            this.tlpMain.Controls.Add(this.lOutput, 0, 3);
            this.tlpMain.Controls.Add(this.lSource, 0, 0);
            this.tlpMain.Controls.Add(this.btnSelectSourceFolder, 0, 1);
            this.tlpMain.Controls.Add(this.btnSelectSourceFile, 0, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // txtSource
            // 
            this.tlpMain.SetColumnSpan(this.txtSource, 4);
            resources.ApplyResources(this.txtSource, "txtSource");
            this.txtSource.Name = "txtSource";
            this.tlpMain.SetRowSpan(this.txtSource, 3);
            this.txtSource.Validated += new System.EventHandler(this.OnTxtSourceValidated);
            // 
            // txtOutput
            // 
            this.tlpMain.SetColumnSpan(this.txtOutput, 3);
            resources.ApplyResources(this.txtOutput, "txtOutput");
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.TextChanged += new System.EventHandler(this.OnTxtOutputTextChanged);
            // 
            // pbProgress
            // 
            this.tlpMain.SetColumnSpan(this.pbProgress, 5);
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Properties.Maximum = 4;
            // 
            // btnShowLog
            // 
            resources.ApplyResources(this.btnShowLog, "btnShowLog");
            this.btnShowLog.Name = "btnShowLog";
            this.btnShowLog.UseVisualStyleBackColor = false;
            this.btnShowLog.Click += new System.EventHandler(this.OnBtnShowLogClick);
            // 
            // btnConvert
            // 
            this.tlpMain.SetColumnSpan(this.btnConvert, 2);
            resources.ApplyResources(this.btnConvert, "btnConvert");
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.UseVisualStyleBackColor = false;
            this.btnConvert.Click += new System.EventHandler(this.OnBtnConvertClick);
            // 
            // txtLog
            // 
            this.tlpMain.SetColumnSpan(this.txtLog, 5);
            resources.ApplyResources(this.txtLog, "txtLog");
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            // 
            // btnSelectOutput
            // 
            resources.ApplyResources(this.btnSelectOutput, "btnSelectOutput");
            this.btnSelectOutput.Name = "btnSelectOutput";
            this.btnSelectOutput.UseVisualStyleBackColor = false;
            this.btnSelectOutput.Click += new System.EventHandler(this.OnBtnSelectOutputClick);
            // 
            // lOutput
            // 
            resources.ApplyResources(this.lOutput, "lOutput");
            this.lOutput.Name = "lOutput";
            // 
            // lSource
            // 
            resources.ApplyResources(this.lSource, "lSource");
            this.lSource.Name = "lSource";
            // 
            // btnSelectSourceFolder
            // 
            resources.ApplyResources(this.btnSelectSourceFolder, "btnSelectSourceFolder");
            this.btnSelectSourceFolder.Name = "btnSelectSourceFolder";
            this.btnSelectSourceFolder.UseVisualStyleBackColor = false;
            this.btnSelectSourceFolder.Click += new System.EventHandler(this.OnBtnSelectSourceFolderClick);
            // 
            // btnSelectSourceFile
            // 
            resources.ApplyResources(this.btnSelectSourceFile, "btnSelectSourceFile");
            this.btnSelectSourceFile.Name = "btnSelectSourceFile";
            this.btnSelectSourceFile.UseVisualStyleBackColor = false;
            this.btnSelectSourceFile.Click += new System.EventHandler(this.OnBtnSelectSourceFileClick);
            // 
            // WndConvertSource
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "WndConvertSource";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel   tlpMain;
        private NTextBox           txtSource;
        private NTextBox           txtOutput;
        private NProgressBar       pbProgress;
        private NButton            btnShowLog;
        private NButton            btnSelectSourceFolder;
        private NButton            btnSelectOutput;
        private NButton            btnConvert;
        private Label              lSource;
        private Label              lOutput;
        private NButton            btnSelectSourceFile;
        private ToolTip            ttInfo;
        private NTextBox           txtLog;

        #endregion
    }
}
