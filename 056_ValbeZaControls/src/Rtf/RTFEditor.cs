/*
 * A user control that pairs an ExtendedRichTextBox with a toolbar strip and a context menu, all
 * built in code by the constructor. Toolbar buttons and menu items route to handlers that change
 * the selection's font style, family, alignment, indent, bullets or numbering, or that call the
 * box's clipboard and undo methods. Changes also flow back from the box: selection changes and
 * key-up refresh the toolbar's check states from the selection, and every text change sets the
 * Changed flag and raises RtfChanged. Save is raised by the save button and by F5 while saving is
 * allowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using ValbeZa.Controls.Rtf;

namespace ValbeZa.Controls.Rtf
{
	public class RTFEditor : UserControl
	{
		private bool toolbarVisible = true;
		/// <summary>
		/// Becomes true on every TextChanged of the box; nothing in this class clears it, so only a
		/// caller writing Changed = false resets it.
		/// </summary>
		private bool changed = false;
		/// <summary>
		/// Backing delegate for Save; RaiseSave invokes it with whatever sender it was given.
		/// </summary>
		private EventHandler saveEvent;
		/// <summary>
		/// Backing delegate for RtfChanged, raised from rtbEditor_TextChanged with this control as
		/// sender.
		/// </summary>
		private EventHandler rtfChangeEvent;
		/// <summary>
		/// Owns the context menu, which is created with this container, so disposing the container
		/// in Dispose also disposes the menu.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The editing surface; every toolbar and menu command acts on its current selection.
		/// </summary>
		private ExtendedRichTextBox rtbEditor;
		/// <summary>
		/// Its selected item's ToString() is used as the font family name in
		/// FontComboBox_SelectedIndexChanged.
		/// </summary>
		private FontsToolBarComboBox FontComboBox;
		private System.Windows.Forms.ToolStripComboBox FontSizeComboBox;
		private System.Windows.Forms.ToolStripSeparator VariantSplitter;
		private System.Windows.Forms.ToolStripButton boldButton;
		private System.Windows.Forms.ToolStripButton italicButton;
		private System.Windows.Forms.ToolStripButton underlineButton;
		private System.Windows.Forms.ToolStripButton strikethroughButton;
		private System.Windows.Forms.ToolStripSeparator TextAlignSplitter;
		private System.Windows.Forms.ToolStripButton leftAlign;
		private System.Windows.Forms.ToolStripButton centerAlign;
		private System.Windows.Forms.ToolStripButton rightAlign;
		private System.Windows.Forms.ToolStripButton fullAlign;
		private System.Windows.Forms.ToolStripSeparator ListSplitter;
		private System.Windows.Forms.ToolStrip VariantsToolStrip;
		private System.Windows.Forms.ToolStripButton undoButton;
		private System.Windows.Forms.ToolStripSeparator UndoSplitter;
		private System.Windows.Forms.ToolStripButton outdentButton;
		private System.Windows.Forms.ToolStripButton indentButton;
		private System.Windows.Forms.ToolStripButton bulletListButton;
		private System.Windows.Forms.ToolStripButton numListButton;
		private System.Windows.Forms.ToolStripSeparator AlignSplitter;
		private System.Windows.Forms.ToolStripButton copyButton;
		private System.Windows.Forms.ToolStripButton pasteButton;
		private System.Windows.Forms.ToolStripSeparator EditSplitter;
		private System.Windows.Forms.ToolStripButton cutButton;
		private System.Windows.Forms.ContextMenuStrip rtfContextMenu;
		private System.Windows.Forms.ToolStripMenuItem cutItem;
		private System.Windows.Forms.ToolStripMenuItem pasteItem;
		private System.Windows.Forms.ToolStripMenuItem copyItem;
		private System.Windows.Forms.ToolStripMenuItem redoItem;
		private System.Windows.Forms.ToolStripMenuItem undoItem;
		private System.Windows.Forms.ToolStripSeparator splitter1;
		private System.Windows.Forms.ToolStripSeparator splitter2;
		private System.Windows.Forms.ToolStripMenuItem selectAllItem;
		private System.Windows.Forms.ToolStripButton redoButton;
		private ToolStripButton saveButton;

		public event EventHandler Save
		{
			add
			{
				this.saveEvent += value;
			}
			remove
			{
				this.saveEvent -= value;
			}
		}

		public event EventHandler RtfChanged
		{
			add
			{
				this.rtfChangeEvent += value;
			}
			remove
			{
				this.rtfChangeEvent -= value;
			}
		}

		/// <summary>
		/// Returns the live strip itself, so callers can add, hide or reorder items after
		/// construction.
		/// </summary>
		[Browsable(true)]
		public ToolStrip Toolbar
		{
			get {
				return VariantsToolStrip;
			}
		}
		
		
		/// <summary>
		/// Every child item is created before any is configured, and layout is suspended on the
		/// strip, the menu and this control until the end, so the property changes below don't each
		/// re-run layout; PerformLayout at the end lays everything out once.
		/// </summary>
		public RTFEditor()
		{
			this.components = new System.ComponentModel.Container();
			this.rtbEditor = new ExtendedRichTextBox();
			this.VariantsToolStrip = new ToolStrip();
			this.FontComboBox = new Rtf.FontsToolBarComboBox(); 
			// DropDownList lets the user pick a name only from the list, never type one, so the
			// selected item is the single source for the font change handler.
			this.FontComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.saveButton = new ToolStripButton();
			this.VariantSplitter = new System.Windows.Forms.ToolStripSeparator();
			this.boldButton = new System.Windows.Forms.ToolStripButton();
			this.italicButton = new System.Windows.Forms.ToolStripButton();
			this.underlineButton = new System.Windows.Forms.ToolStripButton();
			this.strikethroughButton = new System.Windows.Forms.ToolStripButton();
			this.TextAlignSplitter = new System.Windows.Forms.ToolStripSeparator();
			this.leftAlign = new System.Windows.Forms.ToolStripButton();
			this.centerAlign = new System.Windows.Forms.ToolStripButton();
			this.rightAlign = new System.Windows.Forms.ToolStripButton();
			this.fullAlign = new System.Windows.Forms.ToolStripButton();
			this.ListSplitter = new System.Windows.Forms.ToolStripSeparator();
			this.UndoSplitter = new System.Windows.Forms.ToolStripSeparator();
			this.AlignSplitter = new System.Windows.Forms.ToolStripSeparator();
			this.EditSplitter = new System.Windows.Forms.ToolStripSeparator();
			this.outdentButton = new System.Windows.Forms.ToolStripButton();
			this.indentButton = new System.Windows.Forms.ToolStripButton();
			this.bulletListButton = new System.Windows.Forms.ToolStripButton();
			this.numListButton = new System.Windows.Forms.ToolStripButton();
			this.copyButton = new System.Windows.Forms.ToolStripButton();
			this.pasteButton = new System.Windows.Forms.ToolStripButton();
			this.cutButton = new System.Windows.Forms.ToolStripButton();
			this.undoButton = new System.Windows.Forms.ToolStripButton();
			this.redoButton = new System.Windows.Forms.ToolStripButton();
			// Creating the menu with the components container ties its lifetime to this control's
			// Dispose.
			this.rtfContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyItem = new System.Windows.Forms.ToolStripMenuItem();
			this.redoItem = new System.Windows.Forms.ToolStripMenuItem();
			this.undoItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitter1 = new System.Windows.Forms.ToolStripSeparator();
			this.splitter2 = new System.Windows.Forms.ToolStripSeparator();
			this.VariantsToolStrip.SuspendLayout();
			this.rtfContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// rtbEditor
			// 
			this.rtbEditor.AcceptsTab = true;
			this.rtbEditor.BackColor = System.Drawing.Color.White;
			// With Fill docking, the Location and Size set below are replaced by the space left
			// over once the toolbar has been docked.
			this.rtbEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbEditor.EnableAutoDragDrop = true;
			this.rtbEditor.ForeColor = System.Drawing.Color.Black;
			// Keeps the selection highlighted while focus is on the toolbar, so the user still
			// sees which text a button will change.
			this.rtbEditor.HideSelection = false;
			this.rtbEditor.Location = new System.Drawing.Point(0, 26);
			this.rtbEditor.ContextMenuStrip = this.rtfContextMenu;
			this.rtbEditor.Name = "rtbEditor";
			this.rtbEditor.Size = new System.Drawing.Size(392, 226);
			this.rtbEditor.BorderStyle = BorderStyle.Fixed3D;
			this.rtbEditor.TabIndex = 6;
			this.rtbEditor.Text = "";
			// Lines scroll horizontally instead of wrapping at the box's width.
			this.rtbEditor.WordWrap = false;
			this.rtbEditor.ZoomFactor = 1F;
			this.rtbEditor.AutoWordSelection = true;
			// SelectionChanged and KeyUp both refresh the toolbar; TextChanged marks the control
			// changed and raises RtfChanged; KeyDown handles F5; LinkClicked opens web and mail
			// links.
			this.rtbEditor.SelectionChanged += new System.EventHandler(this.rtbEditor_SelectionChanged);
			this.rtbEditor.TextChanged += new System.EventHandler(this.rtbEditor_TextChanged);
			this.rtbEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbEditor_KeyDown);
			this.rtbEditor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbEditor_KeyUp);
			this.rtbEditor.LinkClicked += rtbEditor_LinkClicked;
			// 
			// VariantsToolStrip
			// 
			this.VariantsToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
			
			// Equal minimum and maximum heights pin the strip at 28 pixels whatever its items
			// request; a width of 0 leaves the width unconstrained.
			this.VariantsToolStrip.MaximumSize = new System.Drawing.Size(0, 28);
			this.VariantsToolStrip.MinimumSize = new System.Drawing.Size(0, 28);
			// The order of this array is the left-to-right order of the items on screen.
			this.VariantsToolStrip.Items.AddRange(new ToolStripItem[] {
				this.saveButton,
				this.FontComboBox,
				this.VariantSplitter,
				this.boldButton,
				this.italicButton,
				this.underlineButton,
				this.strikethroughButton,
				this.TextAlignSplitter,
				this.leftAlign,
				this.centerAlign,
				this.rightAlign,
				this.fullAlign,
				this.ListSplitter,
				this.UndoSplitter,
				this.AlignSplitter,
				this.EditSplitter,
				this.outdentButton,
				this.indentButton,
				this.bulletListButton,
				this.numListButton,
				this.copyButton,
				this.pasteButton,
				this.cutButton,
				this.undoButton,
				this.redoButton});
			this.VariantsToolStrip.Location = new System.Drawing.Point(0, 0);
			this.VariantsToolStrip.Name = "VariantsToolStrip";
			this.VariantsToolStrip.Size = new System.Drawing.Size(392, 28);
			this.VariantsToolStrip.TabIndex = 3;
			// 
			// FontComboBox
			// 
			this.FontComboBox.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.FontComboBox.Size = new System.Drawing.Size(150, 26);
			this.FontComboBox.DropDownWidth = 150;
			this.FontComboBox.ToolTipText = "Font";
			// Changing the chosen font family re-fonts the current selection.
			this.FontComboBox.SelectedIndexChanged += new System.EventHandler(this.FontComboBox_SelectedIndexChanged);
			// 
			// VariantSplitter
			// 
			this.VariantSplitter.Margin = new Padding(4);
			this.VariantSplitter.Name = "VariantSplitter";
			this.VariantSplitter.Size = new System.Drawing.Size(6, 28);
			// 
			// boldButton
			// 
			this.boldButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.boldButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.boldButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			
			this.boldButton.Name = "boldButton";
			this.boldButton.Size = new System.Drawing.Size(28, 23);
			this.boldButton.Text = "B";
			this.boldButton.ToolTipText = "Bold";
			// CheckOnClick flips Checked before the Click handler runs, so ApplyFontStyle already
			// reads the new state of this button; the same holds for italic, underline and
			// strikeout.
			this.boldButton.CheckOnClick = true;
			this.boldButton.Click += new System.EventHandler(this.boldButton_Click);

			// 
			// italicButton
			// 
			this.italicButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.italicButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			
			this.italicButton.Name = "italicButton";
			this.italicButton.Size = new System.Drawing.Size(28, 23);
			this.italicButton.Text = "I";
			this.italicButton.ToolTipText = "Italicize";
			this.italicButton.CheckOnClick = true;
			this.italicButton.Click += new System.EventHandler(this.italicButton_Click);
			// 
			// underlineButton
			// 
			this.underlineButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.underlineButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			
			this.underlineButton.Name = "underlineButton";
			this.underlineButton.Size = new System.Drawing.Size(28, 23);
			this.underlineButton.Text = "U";
			this.underlineButton.ToolTipText = "Underline";
			this.underlineButton.CheckOnClick = true;
			this.underlineButton.Click += new System.EventHandler(this.underlineButton_Click);
			// 
			// strikethroughButton
			// 
			this.strikethroughButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.strikethroughButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			
			this.strikethroughButton.Name = "strikethroughButton";
			this.strikethroughButton.Size = new System.Drawing.Size(28, 23);
			this.strikethroughButton.Text = "S";
			this.strikethroughButton.ToolTipText = "Strikeout";
			this.strikethroughButton.CheckOnClick = true;
			this.strikethroughButton.Click += new System.EventHandler(this.strikethroughButton_Click);

			// 
			// TextAlignSplitter
			// 
			this.TextAlignSplitter.Margin = new Padding(4);
			this.TextAlignSplitter.Name = "TextAlignSplitter";
			this.TextAlignSplitter.Size = new System.Drawing.Size(6, 28);
			// 
			// leftAlign
			// 
			this.leftAlign.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.leftAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.leftAlign.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.leftAlign.Name = "leftAlign";
			this.leftAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.leftAlign.Size = new System.Drawing.Size(28, 23);
			this.leftAlign.Text = "<";
			this.leftAlign.ToolTipText = "Align Left";
			this.leftAlign.CheckOnClick = true;
			// This later assignment replaces the ButtonFace colour set above, so the text glyph is
			// drawn in black rather than in the button's background colour.
			this.leftAlign.ForeColor = System.Drawing.Color.Black;
			this.leftAlign.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold);
			this.leftAlign.Click += new System.EventHandler(this.AlignLeft_Click);
			// 
			// centerAlign
			// 
			this.centerAlign.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.centerAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.centerAlign.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.centerAlign.Name = "centerAlign";
			this.centerAlign.Size = new System.Drawing.Size(28, 23);
			this.centerAlign.Text = "=";
			this.centerAlign.ToolTipText = "Align Center";
			this.centerAlign.CheckOnClick = true;
			this.centerAlign.ForeColor = System.Drawing.Color.Black;
			this.centerAlign.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold); 
			this.centerAlign.Click += new System.EventHandler(this.AlignCenter_Click);
			// 
			// rightAlign
			// 
			this.rightAlign.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.rightAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.rightAlign.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.rightAlign.Name = "rightAlign";
			this.rightAlign.Size = new System.Drawing.Size(28, 23);
			this.rightAlign.Text = ">";
			this.rightAlign.ToolTipText = "Align Right";
			this.rightAlign.CheckOnClick = true;
			
			this.rightAlign.ForeColor = System.Drawing.Color.Black;
			this.rightAlign.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold); 
			this.rightAlign.Click += new System.EventHandler(this.AlignRight_Click);
			// 
			// fullAlign
			// 
			this.fullAlign.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.fullAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			
			this.fullAlign.Name = "fullAlign";
			this.fullAlign.Size = new System.Drawing.Size(28, 23);
			this.fullAlign.Text = "F";
			this.fullAlign.ToolTipText = "Justify";
			this.fullAlign.CheckOnClick = true;
			// 
			// ListSplitter
			// 
			this.ListSplitter.Margin = new Padding(4);
			this.ListSplitter.Name = "ListSplitter";
			this.ListSplitter.Size = new System.Drawing.Size(6, 28);
			// 
			// UndoSplitter
			// 
			this.UndoSplitter.Name = "UndoSplitter";
			this.UndoSplitter.Size = new System.Drawing.Size(6, 28);
			// 
			// AlignSplitter
			// 
			this.AlignSplitter.Name = "AlignSplitter";
			this.AlignSplitter.Size = new System.Drawing.Size(6, 28);
			// 
			// EditSplitter
			// 
			this.EditSplitter.Name = "EditSplitter";
			this.EditSplitter.Size = new System.Drawing.Size(6, 28);
			// 
			// outdentButton
			// 
			this.outdentButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.outdentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			
			this.outdentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.outdentButton.Name = "outdentButton";
			this.outdentButton.Size = new System.Drawing.Size(28, 23);
			this.outdentButton.Text = "O";
			this.outdentButton.ToolTipText = "Decrease Indent";
			this.outdentButton.CheckOnClick = true;
			// Wired straight to Indent_Click with this button as sender; as the sender isn't
			// indentButton, each click subtracts 20 from the indent.
			this.outdentButton.Click += new System.EventHandler(this.Indent_Click);
			// 
			// indentButton
			// 
			this.indentButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.indentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			
			this.indentButton.Name = "indentButton";
			this.indentButton.Size = new System.Drawing.Size(28, 23);
			this.indentButton.Text = "I";
			this.indentButton.ToolTipText = "Increase Indent";
			this.indentButton.CheckOnClick = true;
			// Routed through IndentButton_Click, which passes indentButton as sender so the indent
			// grows.
			this.indentButton.Click += new System.EventHandler(this.IndentButton_Click);

			// 
			// bulletListButton
			// 
			this.bulletListButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.bulletListButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			
			this.bulletListButton.Name = "bulletListButton";
			this.bulletListButton.Size = new System.Drawing.Size(28, 23);
			this.bulletListButton.Text = "•";
			this.bulletListButton.ToolTipText = "Bulleted List";
			this.bulletListButton.CheckOnClick = true;
			// Each click flips bullets on the selected paragraphs.
			this.bulletListButton.Click += new System.EventHandler(this.BulletList_Click);
			// 
			// numListButton
			// 
			this.numListButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.numListButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			
			this.numListButton.Name = "numListButton";
			this.numListButton.Size = new System.Drawing.Size(28, 23);
			this.numListButton.Text = "#.";
			this.numListButton.ToolTipText = "Numbered List";
			this.numListButton.CheckOnClick = true;
			this.numListButton.Click += new System.EventHandler(this.NumberedList_Click);

			// 
			// copyButton
			// 
			this.copyButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.copyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new System.Drawing.Size(28, 23);
			this.copyButton.Text = "C";
			this.copyButton.ToolTipText = "Copy";
			// Copy, paste and cut buttons, and the matching context menu items, share
			// Clipboard_Click, which tells them apart by sender.
			this.copyButton.Click += new System.EventHandler(this.Clipboard_Click);
			
			// 
			// pasteButton
			// 
			this.pasteButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.pasteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.pasteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pasteButton.Name = "pasteButton";
			this.pasteButton.Size = new System.Drawing.Size(28, 23);
			this.pasteButton.Text = "P";
			this.pasteButton.ToolTipText = "Paste";
			this.pasteButton.Click += new System.EventHandler(this.Clipboard_Click);
			
			// 
			// cutButton
			// 
			this.cutButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.cutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cutButton.Name = "cutButton";
			this.cutButton.Size = new System.Drawing.Size(28, 23);
			this.cutButton.Text = "X";
			this.cutButton.ToolTipText = "Cut";
			this.cutButton.Click += new System.EventHandler(this.Clipboard_Click);
			
			// 
			// undoButton
			// 
			this.undoButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.undoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.undoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new System.Drawing.Size(28, 23);
			this.undoButton.Text = "Z";
			this.undoButton.ToolTipText = "Undo";
			this.undoButton.Click += new System.EventHandler(this.UndoButton_Click);
			
			// 
			// redoButton
			// 
			this.redoButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.redoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.redoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.redoButton.Name = "redoButton";
			this.redoButton.Size = new System.Drawing.Size(28, 23);
			this.redoButton.Text = "Y";
			this.redoButton.ToolTipText = "Redo";
			this.redoButton.Click += new System.EventHandler(this.RedoButton_Click);
			
			// 
			// saveButton
			// 
			this.saveButton.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(28, 23);
			this.saveButton.Text = "S";
			this.saveButton.ToolTipText = "Save";
			// RaiseSave passes this button on as the sender of Save.
			this.saveButton.Click += new System.EventHandler(this.RaiseSave);
			
			// The array order is the top-to-bottom order of the menu items.
			this.rtfContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutItem,
            this.pasteItem,
            this.copyItem,
            this.redoItem,
            this.undoItem,
            this.selectAllItem});
			this.rtfContextMenu.Name = "rtfContextMenu";
			this.rtfContextMenu.Size = new System.Drawing.Size(133, 120);

			// 
			// cutItem
			// 
			this.cutItem.Name = "cutItem";
			this.cutItem.Size = new System.Drawing.Size(132, 22);
			this.cutItem.Text = "Cut";
			this.cutItem.Click += new System.EventHandler(this.Clipboard_Click);
			// 
			// pasteItem
			// 
			this.pasteItem.Name = "pasteItem";
			this.pasteItem.Size = new System.Drawing.Size(132, 22);
			this.pasteItem.Text = "Paste";
			this.pasteItem.Click += new System.EventHandler(this.Clipboard_Click);
			// 
			// copyItem
			// 
			this.copyItem.Name = "copyItem";
			this.copyItem.Size = new System.Drawing.Size(132, 22);
			this.copyItem.Text = "Copy";
			this.copyItem.Click += new System.EventHandler(this.Clipboard_Click);
			// 
			// selectAllItem
			// 
			this.selectAllItem.Name = "selectAllItem";
			this.selectAllItem.Size = new System.Drawing.Size(132, 22);
			this.selectAllItem.Text = "Select All";
			// Selects all text in the box, whatever the current selection.
			this.selectAllItem.Click += new System.EventHandler(this.SelectAll_Click);
			// 
			// splitter1
			// 
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(149, 6);
			// 
			// redoItem
			// 
			this.redoItem.Name = "redoItem";
			this.redoItem.Size = new System.Drawing.Size(132, 22);
			this.redoItem.Text = "Redo";
			this.redoItem.Click += new System.EventHandler(this.RedoButton_Click);
			// 
			// undoItem
			// 
			this.undoItem.Name = "undoItem";
			this.undoItem.Size = new System.Drawing.Size(132, 22);
			this.undoItem.Text = "Undo";
			this.undoItem.Click += new System.EventHandler(this.UndoButton_Click);
			// 
			// splitter2
			// 
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(149, 6);
			// 
			// RTFEditor
			// 
			this.AllowSave = true;
			// The box is added before the strip; controls dock in reverse order of addition, so
			// the Top strip takes its 28 pixels first and the Fill box gets only the space below
			// it.
			this.Controls.AddRange(new Control[] {
				this.rtbEditor,
				this.VariantsToolStrip});
			this.Name = "RTFEditor";
			this.Size = new System.Drawing.Size(392, 260);
			this.VariantsToolStrip.ResumeLayout(false);
			this.VariantsToolStrip.PerformLayout();
			this.rtfContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
			this.toolbarVisible = true;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		#region Properties
		
		/// <summary>
		/// The getter returns true and the setter does nothing, so assigning this property has no
		/// effect.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public bool AllowInsertImages
		{
			get {
			
				return true;
			}
			set
			{
				
			}
		}

		/// <summary>
		/// Stored in the save button's Available flag rather than a field; rtbEditor_KeyDown also
		/// checks it before handling F5.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public bool AllowSave
		{
			get
			{
				return saveButton.Available;
			}
			set
			{
				saveButton.Available = value;
			}
		}
		
		/// <summary>
		/// The setter shows or hides the alignment separator and all four alignment buttons
		/// together; the getter returns true whatever was last set.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowSetAlign
		{
			get
			{
				return true;
			}
			set
			{
				this.TextAlignSplitter.Visible = value;
				this.leftAlign.Visible = value;
				this.centerAlign.Visible = value;
				this.rightAlign.Visible = value;
				this.fullAlign.Visible = value;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Changed
		{
			get { return (this.changed); }
			set
			{
				changed = value;
			}
		}

		/// <summary>
		/// Reads and writes the box's full RTF markup; writing replaces the whole document,
		/// formatting included.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string RTF
		{
			get { return rtbEditor.Rtf; }
			set { rtbEditor.Rtf = value; }
		}
		
		/// <summary>
		/// The box's plain text, with all formatting stripped; read-only.
		/// </summary>
		[Browsable(false)]
		public string RTFText
		{
			get { return rtbEditor.Text; }
		}

		[Browsable(false)]
		public int TextLength
		{
			get { return rtbEditor.TextLength; }
		}
		
		/// <summary>
		/// Hands out the inner box, so callers can change its text or formatting directly without
		/// going through this control's toolbar.
		/// </summary>
		[Browsable(false)]
		public ExtendedRichTextBox Editor
		{
			get { return this.rtbEditor; }
		}
		
		#endregion

		#region Events

		/// <summary>
		/// Focus is given back to the box first, so it is active after a toolbar or menu click;
		/// CanUndo guards against calling Undo when there is nothing to undo.
		/// </summary>
		public void Undo()
		{
			rtbEditor.Focus();
			if (rtbEditor.CanUndo)
				rtbEditor.Undo();
		}

		public void Redo()
		{
			rtbEditor.Focus();
			if (rtbEditor.CanRedo)
				rtbEditor.Redo();
		}

		#region Top ToolStrip events

		private void RedoButton_Click(object sender, EventArgs e)
		{
			Redo();
		}

		private void UndoButton_Click(object sender, EventArgs e)
		{
			Undo();
		}

		private void boldButton_Click(object sender, EventArgs e)
		{
			ApplyFontStyle();
		}

		private void italicButton_Click(object sender, EventArgs e)
		{
			ApplyFontStyle();
		}

		private void underlineButton_Click(object sender, EventArgs e)
		{
			ApplyFontStyle();
		}

		private void strikethroughButton_Click(object sender, EventArgs e)
		{
			ApplyFontStyle();
		}

		/// <summary>
		/// SelectionFont is null when the selection mixes fonts, so the box's own Font is used as
		/// the base instead; for example, a selection holding both Arial and Times takes the box's
		/// family and size plus the checked styles.
		/// </summary>
		private void ApplyFontStyle()
		{
			Font font = rtbEditor.SelectionFont ?? rtbEditor.Font;
			rtbEditor.SelectionFont = BuildSelectionFont(font);
			rtbEditor.Focus();
		}

		/// <summary>
		/// Rebuilds the whole style from the four button states rather than toggling a single flag;
		/// for example, with Bold and Underline checked the result is Bold | Underline, and with
		/// none checked it is Regular. Family and size come from the font passed in.
		/// </summary>
		private Font BuildSelectionFont(Font font)
		{
			FontStyle style = FontStyle.Regular;
			if (boldButton.Checked) style |= FontStyle.Bold;
			if (italicButton.Checked) style |= FontStyle.Italic;
			if (underlineButton.Checked) style |= FontStyle.Underline;
			if (strikethroughButton.Checked) style |= FontStyle.Strikeout;
			return new Font(font, style);
		}

		/// <summary>
		/// Only the family changes: size and style are kept from the current font, so a 12 pt bold
		/// selection stays 12 pt bold in the new family. A null selected item returns early without
		/// touching the text.
		/// </summary>
		private void FontComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (FontComboBox.SelectedItem == null)
				return;
			Font font = rtbEditor.SelectionFont ?? rtbEditor.Font;
			rtbEditor.SelectionFont = new Font(FontComboBox.SelectedItem.ToString(), font.Size, font.Style);
			rtbEditor.Focus();
		}

		private void rtbEditor_SelectionChanged(object sender, EventArgs e)
		{
			UpdateToolbar();
		}

		private void rtbEditor_KeyUp(object sender, KeyEventArgs e)
		{
			UpdateToolbar();
		}

		/// <summary>
		/// F5 raises Save only while the save button is Available; marking the key handled keeps it
		/// from being processed further by the box.
		/// </summary>
		private void rtbEditor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5 && AllowSave)
			{
				RaiseSave(this, EventArgs.Empty);
				e.Handled = true;
			}
		}

		/// <summary>
		/// When SelectionFont is null, as with mixed fonts, the four style buttons keep their
		/// previous check state, while alignment and bullet states are refreshed every time.
		/// Setting Checked here raises CheckedChanged, not Click, so refreshing the buttons never
		/// re-applies a style.
		/// </summary>
		private void UpdateToolbar()
		{
			Font font = rtbEditor.SelectionFont;
			if (font != null)
			{
				boldButton.Checked = font.Bold;
				italicButton.Checked = font.Italic;
				underlineButton.Checked = font.Underline;
				strikethroughButton.Checked = font.Strikeout;
			}
			leftAlign.Checked = rtbEditor.SelectionAlignment == HorizontalAlignment.Left;
			centerAlign.Checked = rtbEditor.SelectionAlignment == HorizontalAlignment.Center;
			rightAlign.Checked = rtbEditor.SelectionAlignment == HorizontalAlignment.Right;
			bulletListButton.Checked = rtbEditor.SelectionBullet;
		}

		/// <summary>
		/// Any sender that is neither a copy nor a paste source falls through to Cut, so cutButton
		/// and cutItem need no test of their own.
		/// </summary>
		private void Clipboard_Click(object sender, EventArgs e)
		{
			if (sender == copyButton || sender == copyItem) rtbEditor.Copy();
			else if (sender == pasteButton || sender == pasteItem) rtbEditor.Paste();
			else { rtbEditor.Cut(); }
		}
		
		private void SelectAll_Click(object sender, EventArgs e)
		{
			rtbEditor.SelectAll();
		}
		
		/// <summary>
		/// Moves the left indent by 20 pixels: indentButton as sender gives +20 and any other
		/// sender gives -20, so an indent of 40 becomes 60 or 20.
		/// </summary>
		private void Indent_Click(object sender, EventArgs e)
		{
			rtbEditor.SelectionIndent += ((sender == indentButton) ? 1 : -1) * 20;
		}
		
		/// <summary>
		/// Passes indentButton as sender so that Indent_Click picks the positive direction.
		/// </summary>
		private void IndentButton_Click(object sender, EventArgs e)
		{
			Indent_Click(indentButton, e);
		}
		
		/// <summary>
		/// A negative hanging indent becomes 40, and any other value becomes -1; for example 0
		/// turns into -1 and a second call turns -1 into 40.
		/// </summary>
		private void HangingIndent_Click(object sender, EventArgs e)
		{
			if (rtbEditor.SelectionHangingIndent < 0)
				rtbEditor.SelectionHangingIndent = 40;
			else
				rtbEditor.SelectionHangingIndent = -1;
		}

		/// <summary>
		/// Reads the bullet state of the selection and sets the opposite.
		/// </summary>
		private void BulletList_Click(object sender, EventArgs e)
		{
			rtbEditor.SelectionBullet = !rtbEditor.SelectionBullet;
		}

		/// <summary>
		/// With numbering off, an empty selection and the caret past position 0, the caret first
		/// moves one character left; a caret at 10 goes to 9 before numbering is turned on. A caret
		/// at 0 or a non-empty selection is left as it is.
		/// </summary>
		private void NumberedList_Click(object sender, EventArgs e)
		{
			if(!rtbEditor.SelectionNumbering && rtbEditor.SelectionStart > 0) rtbEditor.SelectionStart -= ((rtbEditor.SelectionType == RichTextBoxSelectionTypes.Empty) ? 1 : 0);
			rtbEditor.SelectionNumbering = !rtbEditor.SelectionNumbering;
		}

		/// <summary>
		/// Clicking this on text that is already right-aligned goes back to Left, so the button
		/// works as a toggle; AlignCenter_Click works the same way, while AlignLeft_Click simply
		/// sets Left.
		/// </summary>
		private void AlignRight_Click(object sender, EventArgs e)
		{
			if (rtbEditor.SelectionAlignment == HorizontalAlignment.Right)
				rtbEditor.SelectionAlignment = HorizontalAlignment.Left;
			else
				rtbEditor.SelectionAlignment = HorizontalAlignment.Right;
		}

		private void AlignCenter_Click(object sender, EventArgs e)
		{
			if (rtbEditor.SelectionAlignment == HorizontalAlignment.Center)
				rtbEditor.SelectionAlignment = HorizontalAlignment.Left;
			else
				rtbEditor.SelectionAlignment = HorizontalAlignment.Center;
		}
		private void AlignLeft_Click(object sender, EventArgs e)
		{
			rtbEditor.SelectionAlignment = HorizontalAlignment.Left;
		}

		#endregion
		
		/// <summary>
		/// Raises Save with this control as sender, whatever control raised the validation.
		/// </summary>
		private void rtbEditor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.RaiseSave(this, EventArgs.Empty);
		}

		#region Public Methods

		/// <summary>
		/// The sender is passed through unchanged: the save button when it is clicked, this control
		/// when F5 is pressed.
		/// </summary>
		private void RaiseSave(object sender, EventArgs e)
		{
			if (saveEvent != null)
			{
				saveEvent(sender, e);
			}
		}

		/// <summary>
		/// Returns true without calling the base, so every dialog key reaching this stage counts as
		/// handled and is not passed on to the parent form.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			return true;
		}

		/// <summary>
		/// The handler is copied to a local before the null check, so a subscriber removed between
		/// the check and the call cannot lead to invoking null.
		/// </summary>
		private void rtbEditor_TextChanged(object sender, System.EventArgs e)
		{
			this.changed = true;

			EventHandler h;
			if ((h = this.rtfChangeEvent) != null)
				h(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Only non-empty text that parses as an absolute http, https or mailto URI is handed to
		/// Process.Start; text without a scheme, other schemes and any exception thrown while
		/// starting the process are all dropped without a message.
		/// </summary>
		private void rtbEditor_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			try
			{
				Uri uri;
				if (e.LinkText.Length > 0
					&& Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri)
					&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
					System.Diagnostics.Process.Start(uri.AbsoluteUri);
			}
			catch 
			{
			}
		}

		#endregion

		/// <summary>
		/// Disposing the container also disposes the context menu registered with it; the box and
		/// the strip are child controls and are disposed by the base call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

	}
}
