using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;

namespace Dialogs
{
	internal partial class FilterControl
	{
		/// <summary>
		/// The pop-up's layout: title, separator, name, value type and sort, then Add. Initialize resumes the layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.titleLabel = new Label();
			this.separatorPanel = new System.Windows.Forms.Panel();
			this.nameLabel = new Label();
			this.nameTextBox = new NTextBox();
			this.valueTypeLabel = new Label();
			this.valueTypeComboBox = new NComboBox();
			this.sortComboBox = new NComboBox();
			this.addButton = new AlroniaButton();
			this.SuspendLayout();
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Bold);
			this.titleLabel.Location = new Point(6, 6);
			this.titleLabel.Name = "titleLabel";
			this.separatorPanel.BackColor = Color.White;
			this.separatorPanel.Location = new Point(6, 24);
			this.separatorPanel.Name = "separatorPanel";
			this.separatorPanel.Size = new Size(208, 1);
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new Point(6, 36);
			this.nameLabel.Name = "nameLabel";
			this.nameTextBox.Location = new Point(80, 32);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new Size(134, 21);
			this.valueTypeLabel.AutoSize = true;
			this.valueTypeLabel.Location = new Point(6, 63);
			this.valueTypeLabel.Name = "valueTypeLabel";
			this.valueTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.valueTypeComboBox.Location = new Point(80, 59);
			this.valueTypeComboBox.Name = "valueTypeComboBox";
			this.valueTypeComboBox.Size = new Size(134, 21);
			this.sortComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.sortComboBox.Location = new Point(80, 86);
			this.sortComboBox.Name = "sortComboBox";
			this.sortComboBox.Size = new Size(134, 21);
			this.addButton.Location = new Point(139, 114);
			this.addButton.Name = "addButton";
			this.addButton.Size = new Size(75, 23);
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.AddButtonClick);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.separatorPanel);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.valueTypeLabel);
			this.Controls.Add(this.valueTypeComboBox);
			this.Controls.Add(this.sortComboBox);
			this.Controls.Add(this.addButton);
			this.Name = "FilterControl";
			this.Size = new Size(220, 144);
			FillComboBoxes();
		}

		/// <summary>Lays the pop-up out right to left where the user's language reads so.</summary>
		private void SwitchDirection()
		{
			RightToLeft = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
		}
	}
}
