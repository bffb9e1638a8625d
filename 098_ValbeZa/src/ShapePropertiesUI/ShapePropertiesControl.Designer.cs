using Nevron.UI.WinForm.Controls;

namespace ShapePropertiesUI
{
    partial class ShapePropertiesControl
	{
		private System.Drawing.Drawing2D.DashStyle lineStyle;
		private System.Drawing.Color lineColor;
		private float lineThickness;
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
		}

        #endregion

        private NNumericUpDown numBoxLineThickness;
        private ValbeZa.Controls.AlroniaColorButton colBtnLineColor;
        private ValbeZa.Controls.AlroniaComboBox cboLineStyle;
        private System.Windows.Forms.Label lbLblLineThickness;
        private System.Windows.Forms.Label lbLblLineStyle;
        private System.Windows.Forms.Label lbLblLineColor;
        private System.Windows.Forms.Label lbLblDrawingName;
        private NTextBox tbDrawingName;
    }
}
