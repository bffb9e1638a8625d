// Stand-in for the Nevron UI toolkit (not served by any package registry): tab strips and tabs as
// WinForms tab controls, and the tab renderers, which keep the WinForms look.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	/// <summary>Where a tab's close button stands.</summary>
	public class NCloseButtonHost
	{
		private readonly NTab _owner;

		internal NCloseButtonHost(NTab owner)
		{
			this._owner = owner;
		}

		/// <summary>The top right corner of the tab, where the close button is drawn.</summary>
		public NPointF GetLocation()
		{
			return new NPointF(this._owner.Right - 16, this._owner.Top);
		}
	}

	/// <summary>A tab of a tab strip: a group of tab pages.</summary>
	public class NTab : TabControl
	{
		// The areas the tab's text and image are drawn in (read and written by renderers).
		private Rectangle m_TextRect;
		private Rectangle m_ImageRect;

		public NTab()
		{
			this.CloseButtonHost = new NCloseButtonHost(this);
		}

		public NCloseButtonHost CloseButtonHost { get; private set; }

		/// <summary>The tab's pages.</summary>
		public new List<NTabPage> TabPages
		{
			get { return base.TabPages.OfType<NTabPage>().ToList(); }
		}

		/// <summary>Whether the tab is the selected one of its strip.</summary>
		public bool Selected
		{
			get
			{
				NTabStrip strip = this.Parent as NTabStrip;
				return strip != null && strip.SelectedTabIndex >= 0 && strip.SelectedTabIndex < strip.Tabs.Count && strip.Tabs[strip.SelectedTabIndex] == this;
			}
		}

		public Color Color
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		public NSizeF GetSize()
		{
			return new NSizeF(this.Width, this.Height);
		}
	}

	/// <summary>The tabs of a strip; a tab added by its caption gets one page of that caption.</summary>
	public class NTabCollection : List<NTab>
	{
		private readonly NTabStrip _owner;

		internal NTabCollection(NTabStrip owner)
		{
			this._owner = owner;
		}

		public NTab Add(string text)
		{
			NTab tab = new NTab { Text = text };
			((TabControl)tab).TabPages.Add(new NTabPage { Text = text });
			this._owner.AddTab(tab);
			return tab;
		}

		public new void Clear()
		{
			foreach (NTab tab in this)
				this._owner.Controls.Remove(tab);
			base.Clear();
			this._owner.SelectedTabIndex = -1;
		}
	}

	/// <summary>A strip of tabs: the selected tab fills it, the others are hidden.</summary>
	public class NTabStrip : Panel
	{
		private int _selectedTabIndex = -1;

		public NTabStrip()
		{
			this.Tabs = new NTabCollection(this);
		}

		public NTabCollection Tabs { get; private set; }

		public NTab SelectedTab
		{
			get { return this._selectedTabIndex >= 0 && this._selectedTabIndex < this.Tabs.Count ? this.Tabs[this._selectedTabIndex] : null; }
			set { this.SelectedTabIndex = this.Tabs.IndexOf(value); }
		}

		public int SelectedTabIndex
		{
			get { return this._selectedTabIndex; }
			set
			{
				this._selectedTabIndex = value;
				for (int i = 0; i < this.Tabs.Count; i++)
					this.Tabs[i].Visible = i == value;
				if (value >= 0 && value < this.Tabs.Count)
					this.Tabs[value].Focus();
			}
		}

		public void AddTab(NTab tab)
		{
			tab.Dock = DockStyle.Fill;
			this.Tabs.Add(tab);
			this.Controls.Add(tab);
		}

		public NSizeF GetSize()
		{
			return new NSizeF(this.Width, this.Height);
		}

		public NPointF GetLocation()
		{
			return new NPointF(this.Left, this.Top);
		}
	}

	public enum NTabDocking
	{
		None,
		Top,
		Bottom
	}

	public enum ItemTheme
	{
		Standard,
		Blue
	}

	/// <summary>Draws the tabs of a tab control; the WinForms tab control keeps its own look.</summary>
	public class NTabControlRenderer
	{
		public NTabControl TabControl { get; set; }

		public ItemTheme ItemTheme { get; set; }

		public virtual void DrawTab(NTab tab, Graphics g)
		{
		}

		protected virtual void DrawTabBackground(Graphics g)
		{
		}

		protected virtual void DrawTabText(Graphics g)
		{
		}

		/// <summary>Draws the selected tab's background in the standard and in the Windows default styles.</summary>
		protected virtual void DrawTabStandardBackground(Graphics g)
		{
		}

		protected virtual void DrawTabWinDefBackground(Graphics g)
		{
		}

		/// <summary>The area the tab items stand in: the tab control's client area.</summary>
		protected Rectangle TabItemsArea
		{
			get { return TabControl != null ? TabControl.ClientRectangle : Rectangle.Empty; }
		}

		/// <summary>The colour of a tab's caption.</summary>
		protected virtual Color GetTabTextColor()
		{
			return SystemColors.ControlText;
		}
	}
}
