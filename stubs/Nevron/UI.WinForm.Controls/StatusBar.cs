// Stand-in for the Nevron UI toolkit (not served by any package registry): the status bar and its
// panels as WinForms panels. The bar docks at the bottom of its form and lays its panels out left
// to right in the order they are added, onto a further line where they don't fit; a panel shows
// its icon and the controls of its layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	public enum TextAlign
	{
		Left,
		Center,
		Right
	}

	public enum AutoRemoveMode
	{
		Auto,
		Never
	}

	/// <summary>The panels of a status bar; adding one puts it right of the others.</summary>
	public class NStatusBarChildren : IEnumerable<NStatusBarPanel>
	{
		private readonly NStatusBar _owner;
		private readonly List<NStatusBarPanel> _panels = new List<NStatusBarPanel>();

		internal NStatusBarChildren(NStatusBar owner)
		{
			this._owner = owner;
		}

		public int Count { get { return this._panels.Count; } }

		public void Add(NStatusBarPanel panel)
		{
			this._panels.Add(panel);
			panel.Height = NStatusBar.LineHeight;
			panel.Margin = Padding.Empty;
			this._owner.Controls.Add(panel);
		}

		public void Remove(NStatusBarPanel panel)
		{
			if (this._panels.Remove(panel))
				this._owner.Controls.Remove(panel);
		}

		public IEnumerator<NStatusBarPanel> GetEnumerator()
		{
			return this._panels.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	public class NStatusBarContainer
	{
		internal NStatusBarContainer(NStatusBar owner)
		{
			this.Children = new NStatusBarChildren(owner);
		}

		public NStatusBarChildren Children { get; private set; }
	}

	public class NStatusBar : FlowLayoutPanel
	{
		internal const int LineHeight = 24;

		public NStatusBar()
		{
			this.Container = new NStatusBarContainer(this);
			this.Dock = DockStyle.Bottom;
			this.WrapContents = true;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.MinimumSize = new Size(0, LineHeight);
		}

		/// <summary>Holds the panels of the bar.</summary>
		public new NStatusBarContainer Container { get; private set; }

		public IEnumerable<NStatusBarPanel> Panels
		{
			get { return this.Container.Children; }
		}

		/// <summary>A panel that sizes itself to its content grows no wider than the bar.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			foreach (NStatusBarPanel panel in this.Panels)
				if (panel.AutoSize)
					panel.MaximumSize = new Size(this.ClientSize.Width, 0);
			base.OnLayout(levent);
		}
	}

	/// <summary>The controls a status bar panel shows; they fill the panel.</summary>
	public class NStatusBarPanelLayouts : IEnumerable<Control>
	{
		private readonly NStatusBarPanel _owner;

		internal NStatusBarPanelLayouts(NStatusBarPanel owner)
		{
			this._owner = owner;
		}

		public void Add(Control control)
		{
			this._owner.Controls.Add(control);
		}

		public void Clear()
		{
			this._owner.Controls.Clear();
		}

		public IEnumerator<Control> GetEnumerator()
		{
			foreach (Control control in this._owner.Controls)
				yield return control;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	public class NStatusBarPanel : Panel
	{
		private Image _icon;
		private NPadding? _borderPadding;

		public NStatusBarPanel()
		{
			this.Layouts = new NStatusBarPanelLayouts(this);
		}

		public NStatusBarPanelLayouts Layouts { get; private set; }

		/// <summary>Drawn at the left of the panel; the panel's content moves right of it.</summary>
		public Image Icon
		{
			get { return this._icon; }
			set
			{
				this._icon = value;
				this.UpdatePadding();
				this.Invalidate();
			}
		}

		/// <summary>The space kept free around the panel's content.</summary>
		public NPadding? BorderPadding
		{
			get { return this._borderPadding; }
			set
			{
				this._borderPadding = value;
				this.UpdatePadding();
			}
		}

		public AutoRemoveMode AutoRemoveMode { get; set; }
		public TextAlign Alignment { get; set; }
		public string ToolTipText { get; set; }
		public bool DesignerEnabled { get; set; }

		private void UpdatePadding()
		{
			Padding padding = this._borderPadding.HasValue ? (Padding)this._borderPadding.Value : Padding.Empty;
			if (this._icon != null)
				padding.Left += this._icon.Width + 2;
			this.Padding = padding;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this._icon != null)
			{
				int left = this._borderPadding.HasValue ? this._borderPadding.Value.Left : 0;
				e.Graphics.DrawImage(this._icon, left, (this.Height - this._icon.Height) / 2, this._icon.Width, this._icon.Height);
			}
		}
	}
}
