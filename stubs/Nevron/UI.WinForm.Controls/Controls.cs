// Stand-in for the Nevron UI toolkit (not served by any package registry): the basic controls.
// Each is a plain subclass of its WinForms counterpart; text, clicks, values, check state and
// events are WinForms' own. Style settings are only stored.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	/// <summary>A control whose colours come from a palette (the program-wide one by default).</summary>
	public class NControl : Control
	{
		private NPalette _palette;

		public static NPalette DefaultPalette
		{
			get { return NUIManager.Palette; }
		}

		public NPalette Palette
		{
			get { return this._palette ?? DefaultPalette; }
			set { this._palette = value; }
		}

		public NSizeF GetSize()
		{
			return new NSizeF(this.Width, this.Height);
		}

		public NSizeF GetClientSize()
		{
			return new NSizeF(this.ClientSize.Width, this.ClientSize.Height);
		}
	}

	public enum NMessageBoxButtons
	{
		OK,
		OKCancel,
		YesNo
	}

	public enum NMessageBoxIcon
	{
		None,
		Information,
		Warning,
		Error,
		Question
	}

	public class NForm : Form
	{
		/// <summary>Asks the user through a WinForms message box; true for OK or Yes.</summary>
		public bool MessageBox(string text, string caption, NMessageBoxButtons buttons, NMessageBoxIcon icon)
		{
			MessageBoxButtons winButtons = buttons == NMessageBoxButtons.YesNo ? MessageBoxButtons.YesNo
				: buttons == NMessageBoxButtons.OKCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
			MessageBoxIcon winIcon = icon == NMessageBoxIcon.Question ? MessageBoxIcon.Question
				: icon == NMessageBoxIcon.Warning ? MessageBoxIcon.Warning
				: icon == NMessageBoxIcon.Error ? MessageBoxIcon.Error
				: icon == NMessageBoxIcon.Information ? MessageBoxIcon.Information : MessageBoxIcon.None;
			DialogResult result = global::System.Windows.Forms.MessageBox.Show(this, text, caption, winButtons, winIcon);
			return result == DialogResult.Yes || result == DialogResult.OK;
		}

		/// <summary>Hands the program-wide palette to every palette-aware control on the form.</summary>
		public void ApplyPaletteForControlRecursive()
		{
			ApplyPalette(this.Controls, NUIManager.Palette);
		}

		private static void ApplyPalette(Control.ControlCollection controls, NPalette palette)
		{
			foreach (Control control in controls)
			{
				if (control is NButton)
					((NButton)control).ApplyPalette(palette);
				else if (control is NCheckBox)
					((NCheckBox)control).ApplyPalette(palette);
				else if (control is NOptionButton)
					((NOptionButton)control).ApplyPalette(palette);
				ApplyPalette(control.Controls, palette);
			}
		}
	}

	public class NPanel : Panel
	{
		public NBackgroundLayout BackgroundLayout { get; } = new NBackgroundLayout();
	}

	public class NInnerFillLayout
	{
		public Color BackgroundColor { get; set; }
	}

	public class NBackgroundLayout
	{
		public NInnerFillLayout InnerFillLayout { get; } = new NInnerFillLayout();
	}

	public class NGroupBox : GroupBox, StyleController, ISupportInitialize
	{
		private bool _isExpanded = true;

		/// <summary>A collapsed group box shows its caption only.</summary>
		public bool IsExpanded
		{
			get { return this._isExpanded; }
			set
			{
				this._isExpanded = value;
				foreach (Control control in this.Controls)
					control.Visible = value;
			}
		}

		public int PaddingLeft
		{
			get { return this.Padding.Left; }
			set { this.Padding = new Padding(value, this.Padding.Top, this.Padding.Right, this.Padding.Bottom); }
		}

		public int PaddingRight
		{
			get { return this.Padding.Right; }
			set { this.Padding = new Padding(this.Padding.Left, this.Padding.Top, value, this.Padding.Bottom); }
		}

		// Style settings, stored only.
		public object BorderColors { get; set; }
		public NColorSchemeInfo ColorScheme { get; } = new NColorSchemeInfo();
		public GroupBoxStyle Style { get; set; }
		public int TextInnerPaddingLeft { get; set; }
		public int TextInnerPaddingRight { get; set; }
		public ControlTheme Theme { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public enum NProgressBarStyle
	{
		Block,
		Continuous
	}

	/// <summary>The value range of a progress bar, read and written on the bar itself.</summary>
	public class NProgressBarProperties
	{
		private readonly ProgressBar _owner;

		internal NProgressBarProperties(ProgressBar owner)
		{
			this._owner = owner;
		}

		public int Value
		{
			get { return this._owner.Value; }
			set { this._owner.Value = value; }
		}

		public int Maximum
		{
			get { return this._owner.Maximum; }
			set { this._owner.Maximum = value; }
		}

		public int Minimum
		{
			get { return this._owner.Minimum; }
			set { this._owner.Minimum = value; }
		}
	}

	public class NProgressBar : ProgressBar
	{
		public NProgressBar()
		{
			this.Properties = new NProgressBarProperties(this);
		}

		public NProgressBarProperties Properties { get; private set; }

		public NProgressBarStyle ProgressBarStyle
		{
			get { return this.Style == global::System.Windows.Forms.ProgressBarStyle.Continuous ? NProgressBarStyle.Continuous : NProgressBarStyle.Block; }
			set { this.Style = value == NProgressBarStyle.Continuous ? global::System.Windows.Forms.ProgressBarStyle.Continuous : global::System.Windows.Forms.ProgressBarStyle.Blocks; }
		}

		// Style settings, stored only.
		public Nevron.Drawing.ContentAlignment Alignment { get; set; }
		public NBackgroundStyle BackgroundStyle { get; } = new NBackgroundStyle();
		public Nevron.Drawing.SideFlags BorderSides { get; set; }
		public NBorderStyle BorderStyle { get; set; }
		public int BorderWidth { get; set; }
		public Color ForeColorDisabled { get; set; }
		public int ProgressDecimalDigits { get; set; }
		public bool RenderTextOutline { get; set; }
		public bool ShowPercent { get; set; }
		public bool ShowProgressText { get; set; }
		public Color TextOutlineColor { get; set; }
		public bool TransparentInFilledPart { get; set; }
	}

	public class NHScrollBar : HScrollBar
	{
		public int MinValue
		{
			get { return this.Minimum; }
			set { this.Minimum = value; }
		}

		public int MaxValue
		{
			get { return this.Maximum; }
			set { this.Maximum = value; }
		}
	}

	public class NPropertyGrid : PropertyGrid
	{
		public bool Categorized
		{
			get { return this.PropertySort != PropertySort.Alphabetical; }
			set { this.PropertySort = value ? PropertySort.CategorizedAlphabetical : PropertySort.Alphabetical; }
		}

		public bool HelpBarVisible
		{
			get { return this.HelpVisible; }
			set { this.HelpVisible = value; }
		}

		public int HelpBarHeight { get; set; }
	}

	public class NExplorerBar : Panel
	{
		public NPadding ClientPadding
		{
			get { return this.Padding; }
			set { this.Padding = value; }
		}
	}

	public class NDataGridView : DataGridView
	{
		public bool IsInDesignMode
		{
			get { return this.DesignMode; }
		}

		public bool CurrentCellDirty
		{
			get { return this.IsCurrentCellDirty; }
		}

		/// <summary>Runs <paramref name="action"/> on the grid's thread.</summary>
		public void AccessorForControl(Action action)
		{
			if (this.InvokeRequired)
				this.Invoke(action);
			else
				action();
		}
	}

	public class NTabPage : TabPage
	{
		/// <summary>The control the page shows (its only child, filling it).</summary>
		public Control Control
		{
			get { return this.Controls.Count > 0 ? this.Controls[0] : null; }
			set
			{
				this.Controls.Clear();
				if (value != null)
				{
					value.Dock = DockStyle.Fill;
					this.Controls.Add(value);
				}
			}
		}

		/// <summary>Whether the page is the selected one of its tab control.</summary>
		public bool Selected
		{
			get
			{
				TabControl tabControl = this.Parent as TabControl;
				return tabControl != null && tabControl.SelectedTab == this;
			}
		}
	}

	public class NTrackBar : TrackBar
	{
	}

	public class NTabControl : TabControl
	{
		public NTabStrip TabStrip { get; } = new NTabStrip();

		public List<NTab> Tabs
		{
			get { return this.TabStrip.Tabs; }
		}

		public NTabDocking Docking { get; set; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.TabStrip.Dispose();
			base.Dispose(disposing);
		}

		public NSizeF GetSize()
		{
			return new NSizeF(this.Width, this.Height);
		}
	}

	public class NWaitingBar : ProgressBar
	{
	}

	public class NLineControl : Label
	{
	}

}
