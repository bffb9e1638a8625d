// Stand-in for the Nevron docking framework (not served by any package registry). The dock
// manager lays its document groups out side by side in its host with WinForms docking; each group
// is a WinForms tab control and each document one of its tab pages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace Nevron.UI.WinForm.Docking
{
	/// <summary>A document: a tab page showing one client control.</summary>
	public class NUIDocument : TabPage
	{
		private Control _client;

		public NUIDocument()
		{
		}

		public NUIDocument(string text, Control client)
		{
			this.Text = text;
			this.Client = client;
		}

		/// <summary>The identifier the document is found by.</summary>
		public string Key { get; set; }

		/// <summary>The control the document shows; it fills the page.</summary>
		public Control Client
		{
			get { return this._client; }
			set
			{
				if (this._client != null)
					this.Controls.Remove(this._client);
				this._client = value;
				if (value != null)
				{
					value.Dock = DockStyle.Fill;
					this.Controls.Add(value);
				}
			}
		}

		public NDocumentGroup Group
		{
			get { return this.Parent as NDocumentGroup; }
		}

		/// <summary>Selects the document in its group and focuses the group.</summary>
		public void Activate()
		{
			NDocumentGroup group = this.Group;
			if (group != null)
			{
				group.SelectedTab = this;
				group.Focus();
			}
		}

		/// <summary>Removes the document from its group.</summary>
		public void Close()
		{
			NDocumentGroup group = this.Group;
			if (group != null && group.Manager != null)
				group.Manager.RemoveDocument(this);
			else if (group != null)
				group.TabPages.Remove(this);
		}
	}

	/// <summary>A group of documents shown as the tabs of a WinForms tab control.</summary>
	public class NDocumentGroup : TabControl
	{
		public NDocumentGroup()
		{
			this.Id = Guid.NewGuid().ToString();
		}

		public string Id { get; set; }

		public NDocumentManager Manager { get; internal set; }

		public IEnumerable<NUIDocument> Documents
		{
			get { return this.TabPages.OfType<NUIDocument>(); }
		}

		public NUIDocument ActiveDocument
		{
			get { return this.SelectedTab as NUIDocument; }
			set { this.SelectedTab = value; }
		}

		/// <summary>The group's context menu is its tabs' menu: a right-click in a document (passed up to the group
		/// by the control under the mouse, named in WParam) opens none, so the document's own menu stays.</summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg != 0x007B /* WM_CONTEXTMENU */ || m.WParam == this.Handle)
				base.WndProc(ref m);
		}
	}

	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(NUIDocument document)
		{
			this.Document = document;
		}

		public NUIDocument Document { get; private set; }
	}

	/// <summary>The documents of a dock manager, in groups laid out side by side.</summary>
	public class NDocumentManager
	{
		private readonly List<NDocumentGroup> _groups = new List<NDocumentGroup>();
		private readonly TableLayoutPanel _layout;
		private NUIDocument _activeDocument;

		internal NDocumentManager(TableLayoutPanel layout)
		{
			this._layout = layout;
		}

		public IList<NDocumentGroup> DocumentGroups
		{
			get { return this._groups.AsReadOnly(); }
		}

		public IEnumerable<NUIDocument> Documents
		{
			get { return this._groups.SelectMany(g => g.Documents); }
		}

		public NUIDocument ActiveDocument
		{
			get { return this._activeDocument; }
			set
			{
				if (value != null)
					value.Activate();
				this.SetActiveDocument(value);
			}
		}

		public event EventHandler<DocumentEventArgs> ActiveDocumentChanged;
		public event EventHandler<DocumentEventArgs> DocumentAdded;
		public event EventHandler<DocumentEventArgs> DocumentRemoved;

		/// <summary>Adds a new empty group right of the others.</summary>
		public NDocumentGroup AddDocumentGroup()
		{
			NDocumentGroup group = new NDocumentGroup();
			group.Manager = this;
			group.Dock = DockStyle.Fill;
			group.SelectedIndexChanged += (sender, e) => this.SetActiveDocument(group.ActiveDocument);
			this._groups.Add(group);
			this.LayOut();
			return group;
		}

		/// <summary>Adds <paramref name="document"/> to the group of the active document (the first group when none).</summary>
		public void AddDocument(NUIDocument document)
		{
			NDocumentGroup group = this._activeDocument != null && this._activeDocument.Group != null
				? this._activeDocument.Group
				: (this._groups.FirstOrDefault() ?? this.AddDocumentGroup());
			this.AddDocument(document, group);
		}

		public void AddDocument(NUIDocument document, NDocumentGroup group)
		{
			group.TabPages.Add(document);
			EventHandler<DocumentEventArgs> handler = this.DocumentAdded;
			if (handler != null)
				handler(this, new DocumentEventArgs(document));
			this.ActiveDocument = document;
		}

		/// <summary>Removes <paramref name="document"/>; a group left empty is removed too, except the last one.</summary>
		public void RemoveDocument(NUIDocument document)
		{
			NDocumentGroup group = document.Group;
			if (group == null)
				return;
			group.TabPages.Remove(document);
			if (group.TabCount == 0 && this._groups.Count > 1)
			{
				this._groups.Remove(group);
				this.LayOut();
			}
			EventHandler<DocumentEventArgs> handler = this.DocumentRemoved;
			if (handler != null)
				handler(this, new DocumentEventArgs(document));
			if (this._activeDocument == document)
				this.SetActiveDocument(this.Documents.FirstOrDefault());
		}

		public NUIDocument GetDocumentByKey(string key)
		{
			return this.Documents.FirstOrDefault(d => d.Key == key);
		}

		private void SetActiveDocument(NUIDocument document)
		{
			if (this._activeDocument == document)
				return;
			this._activeDocument = document;
			EventHandler<DocumentEventArgs> handler = this.ActiveDocumentChanged;
			if (handler != null)
				handler(this, new DocumentEventArgs(document));
		}

		/// <summary>One column of equal width for each group.</summary>
		private void LayOut()
		{
			this._layout.SuspendLayout();
			this._layout.Controls.Clear();
			this._layout.ColumnStyles.Clear();
			this._layout.ColumnCount = Math.Max(1, this._groups.Count);
			for (int i = 0; i < this._groups.Count; i++)
			{
				this._layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / this._groups.Count));
				this._layout.Controls.Add(this._groups[i], i, 0);
			}
			this._layout.ResumeLayout(true);
		}
	}

	/// <summary>Draws the docking frame; the WinForms tab controls keep their own look.</summary>
	public class NDockingFrameworkRenderer
	{
		public virtual void DrawTab(NTab tab, Graphics g)
		{
		}

		protected virtual void DrawTabBackground(Graphics g)
		{
		}
	}

	/// <summary>Hosts the documents of a form: its document area fills the form's client area.</summary>
	public class NDockManager : Component
	{
		private readonly TableLayoutPanel _documentArea;
		private Control _form;

		public NDockManager()
		{
			this._documentArea = new TableLayoutPanel();
			this._documentArea.Dock = DockStyle.Fill;
			this._documentArea.RowCount = 1;
			this._documentArea.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.DocumentManager = new NDocumentManager(this._documentArea);
		}

		public NDockManager(IContainer container) : this()
		{
			container.Add(this);
		}

		/// <summary>The control (normally the main form) the documents are shown in.</summary>
		public Control Form
		{
			get { return this._form; }
			set
			{
				if (this._form != null)
					this._form.Controls.Remove(this._documentArea);
				this._form = value;
				if (value != null)
				{
					value.Controls.Add(this._documentArea);
					this._documentArea.BringToFront();
				}
			}
		}

		public NDocumentManager DocumentManager { get; private set; }

		public NDockingFrameworkRenderer Renderer { get; set; }

		/// <summary>The control of the active document, or null.</summary>
		public Control ActiveContent
		{
			get
			{
				NUIDocument document = this.DocumentManager.ActiveDocument;
				return document != null ? document.Client : null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this._documentArea.Dispose();
			base.Dispose(disposing);
		}
	}
}
