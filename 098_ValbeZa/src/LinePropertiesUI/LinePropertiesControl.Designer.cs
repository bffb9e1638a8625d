using Nevron.UI.WinForm.Controls;

namespace LinePropertiesUI
{
    partial class LinePropertiesControl
	{
		private System.Drawing.Drawing2D.DashStyle lineStyle;
		private System.Drawing.Color lineColor;
		private float lineThickness;
		private System.Drawing.Color fillColor;
		private System.Drawing.Drawing2D.DashStyle defaultLineStyle;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		/// <summary> 
		/// Der Konstruktor für den Designer. Bearbeiten Sie nicht die Methode mit dem
		/// Code-Editor. 
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.lbLblDrawingName = new System.Windows.Forms.Label();
			this.tbDrawingName = new NTextBox();
			this.lbLblLineColor = new System.Windows.Forms.Label();
			this.colBtnLineColor = new ValbeZa.Controls.AlroniaColorButton();
			this.lbLblLineStyle = new System.Windows.Forms.Label();
			this.cboLineStyle = new ValbeZa.Controls.AlroniaComboBox();
			this.lbLblLineThickness = new System.Windows.Forms.Label();
			this.numBoxLineThickness = new NNumericUpDown();
			this.lbLblFillColor = new System.Windows.Forms.Label();
			this.colBtnFillColor = new ValbeZa.Controls.AlroniaColorButton();
			this.lbLblAngle = new System.Windows.Forms.Label();
			this.numBoxAngle = new NNumericUpDown();
			this.SuspendLayout();
			AddPenRows(this.lbLblDrawingName, this.tbDrawingName, this.lbLblLineColor, this.colBtnLineColor, this.lbLblLineStyle, this.cboLineStyle, this.lbLblLineThickness, this.numBoxLineThickness);
			this.tbDrawingName.TextChanged += new System.EventHandler(this.OnDrawingNameChanged);
			this.numBoxLineThickness.ValueChanged += new System.EventHandler(this.OnLineThicknessChanged);
			this.colBtnLineColor.ColorChanged += new System.EventHandler(this.OnLineStyleChanged);
			this.cboLineStyle.SelectedIndexChanged += new System.EventHandler(this.OnLineStyleChanged);
			AddRow(this.lbLblFillColor, "Fill color", this.colBtnFillColor);
			AddRow(this.lbLblAngle, "Angle", this.numBoxAngle);
			this.defaultLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.colBtnFillColor.AllowTransparentColor = true;
			this.numBoxAngle.Maximum = 360;
			this.colBtnFillColor.ColorChanged += new System.EventHandler(this.OnLineStyleChanged);
			this.Size = new System.Drawing.Size(260, 184);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        #endregion

        private NNumericUpDown numBoxLineThickness;
        private ValbeZa.Controls.AlroniaColorButton colBtnLineColor;
        private ValbeZa.Controls.AlroniaComboBox cboLineStyle;
        private NTextBox tbDrawingName;
        private System.Windows.Forms.Label lbLblLineThickness;
        private System.Windows.Forms.Label lbLblLineStyle;
        private System.Windows.Forms.Label lbLblLineColor;
        private System.Windows.Forms.Label lbLblDrawingName;
        private System.Windows.Forms.Label lbLblFillColor;
        private System.Windows.Forms.Label lbLblAngle;
        private NNumericUpDown numBoxAngle;
        private ValbeZa.Controls.AlroniaColorButton colBtnFillColor;
    }
}
