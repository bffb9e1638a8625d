/*
 * Works as a combo box whose drop-down list is a tree: a text box with an arrow picture opens an
 * NPopup whose only window content is the tree view. Typing expands the root nodes that have a
 * child containing the text. Pressing Enter or leaving the text box looks for a node whose text
 * exactly equals it. Every choice goes through SelectNode, which writes the node's text into the
 * text box with filtering suppressed, bolds and colours the node, and raises SelectedNodeChanged
 * when the node differs from SelectedNode. The popup closes on Enter, Escape, double-click, a text
 * match, or when the tree loses focus to a control outside this one.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A simple control that behaves like a combo box only that it uses a tree view as the underlying control
    /// </summary>
    public class CtlTreeComboBox : UserControl
    {
        #region Public Properties
        /// <summary>
        /// The last node passed to SelectNode; SelectedText falls back to the tree's own selection
        /// while this is still null.
        /// </summary>
        public NTreeNode SelectedNode { get; protected set; }

        public string SelectedText
        {
            get
            {
                // Falls back to the tree's own selection until a node has been chosen through
                // SelectNode; if neither is set, this returns null.
                return SelectedNode != null ? SelectedNode.Text
                    : (treeView.SelectedNode != null ? treeView.SelectedNode.Text : null);
            }
        }

        /// <summary>
        /// When false, FilterTree returns at once, so typing never expands or collapses root nodes.
        /// </summary>
        public bool ShouldFilterOnText
        {
            get { return shouldFilterOnText; }
            set { shouldFilterOnText = value; }
        }

        /// <summary>
        /// When false, ResizeDropdown leaves the tree's size untouched each time the popup opens.
        /// </summary>
        public bool ResizeDropdownEnabled
        {
            get { return resizeDropdownEnabled; }
            set { resizeDropdownEnabled = value; }
        }

        /// <summary>
        /// Setting this pins the drop-down size: customDropdownSize makes ResizeDropdown return
        /// early from then on, so the tree no longer widens to match the control.
        /// </summary>
        public NSize DropdownSize
        {
            get { return new NSize(treeView.Width, treeView.Height); }
            set
            {
                treeView.Size = new Size(value.Width, value.Height);
                dropdownWidth = value.Width;
                customDropdownSize = true;
            }
        }
        #endregion

        #region Private Constants

        /// <summary>
        /// Created in the constructor after InitializeComponent, then set as the popup's window
        /// control.
        /// </summary>
        private readonly AlroniaTreeViewEx treeView;

        #endregion

        #region Private Fields

        private bool shouldFilterOnText = true;

        private readonly Panel buttonPanel = new Panel();

        private readonly PictureBox arrowButton = new PictureBox();
        private bool resizeDropdownEnabled = true;
        /// <summary>
        /// The node SelectNode last drew bold, kept so that the bold can be taken off again when
        /// another node is chosen.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NTreeNode highlightedNode;
        /// <summary>
        /// The widest drop-down width so far; ResizeDropdown only ever increases it.
        /// </summary>
        private int dropdownWidth;
        /// <summary>
        /// True only while SelectNode writes a node's text, so that the resulting TextChanged does
        /// not refilter the tree.
        /// </summary>
        private bool suppressFilter;
        private readonly int minimumDropdownHeight;
        private System.Drawing.Point popupOffset;
        /// <summary>
        /// Armed when the popup opens; the next left click in the text box selects all of its text,
        /// and any click clears the flag.
        /// </summary>
        private bool selectAllOnMouseDown;

        private System.ComponentModel.IContainer components;
        private NPopup popup;
        private NTextBox textBox;
        private NButton dropDownButton;
        #endregion

        #region Public event
        /// <summary>
        /// Raised by SelectNode when the chosen node changes, and by OnTreeKeyDown on Enter when
        /// the text box already shows the node's text.
        /// </summary>
        public event EventHandler<NTreeNodeEventArgs> SelectedNodeChanged
        {
            add { selectedNodeChanged += value; }
            remove { selectedNodeChanged -= value; }
        }
        #endregion private event

        #region Private Event
        private EventHandler<NTreeNodeEventArgs> selectedNodeChanged;
        private bool customDropdownSize;
        #endregion

        #region Protected Properties

        protected AlroniaTreeViewEx TreeView
        {
            get { return treeView; }
        }

        #endregion

        #region Constructors

        public CtlTreeComboBox()
        {
            // build our form...
            InitializeComponent();

            // set the form and the fields properly...            
            BackColor = Color.Transparent;
            // ResizeDropdown never makes the tree shorter than this many pixels.
            minimumDropdownHeight = 35;

            // our tree box combo button...
            arrowButton.BackgroundImage = ValbeZa.Controls.Properties.Resources.arrowdown_16px;
            arrowButton.BackgroundImageLayout = ImageLayout.Stretch;
            arrowButton.Cursor = Cursors.Hand;
            arrowButton.Size = new Size(16, 16);
            arrowButton.MouseDown += (OnArrowMouseDown);

            // add button
            Controls.Add(arrowButton);

            // panel which hides the button...
            buttonPanel.BackColor = Color.Transparent;
            buttonPanel.Size = new Size(23, 16);
            Controls.Add(buttonPanel);

            // drop box field
            textBox.Cursor = Cursors.IBeam;
            textBox.BackColor = Color.White;
            // Typing filters the tree, Enter and Escape commit or close, the first click after
            // opening selects all, and leaving commits the typed text.
            textBox.TextChanged += (OnTextBoxTextChanged);
            textBox.KeyUp += (OnTextBoxKeyUp);
            textBox.MouseDown += (OnTextBoxMouseDown);
            textBox.Leave += (OnTextBoxLeave);

            // drop box in control list...
            Controls.Add(textBox);

            // at last we need the tree view...
            treeView = new AlroniaTreeViewEx();
            // Enter and a double-click in the tree choose a node, expanding or collapsing
            // repositions the popup, and focus changes recolour the text box and may close the
            // popup.
            treeView.KeyDown += (OnTreeKeyDown);
            treeView.MouseDoubleClick += (OnTreeMouseDoubleClick);
            treeView.NodeCollapsed += (OnTreeNodeCollapsed);
            treeView.NodeExpanded += (OnTreeNodeExpanded);
            treeView.GotFocus += (OnTreeGotFocus);
            treeView.LostFocus += (OnTreeLostFocus);

            // focus...
            treeView.NodeFocusChanged += (OnTreeNodeFocusChanged);

            // set it back false, since there are a couple of reasons to show it...
            treeView.ShowPopup = false;

            // and we want it to be the only child of the main popup window...
            popup.WindowControl = treeView;

            // Keeps the text box as wide as the control and the arrow at its right edge.
            SizeChanged += (OnControlSizeChanged);
        }

        #endregion

        #region Override Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Event Listeners


        /// <summary>
        /// Only looks the typed text up while the tree has a selected node.
        /// </summary>
        private void OnTextBoxLeave(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null)
                SelectNodeByText();
        }

        /// <summary>
        /// Lets the focus handlers tell whether focus moved to a part of this control, in which
        /// case the popup stays open.
        /// </summary>
        private bool IsOwnControl(Control control)
        {
            if (control == this || control == buttonPanel || control == arrowButton ||
                control == textBox || control == popup || control == treeView)
                return true;
            else
                return false;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Creates the popup and the text box, so it must run before the constructor configures
        /// them; the "Select..." text is the placeholder that AddNode clears.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            popup = new NPopup();
            textBox = new NTextBox();
            SuspendLayout();

            textBox.Location = new System.Drawing.Point(0, 0);
            textBox.Name = "textBox";
            textBox.Size = new Size(150, 18);
            textBox.TabIndex = 0;
            textBox.Text = "Select...";

            Name = "CtlTreeComboBox";
            Size = new Size(150, 20);
            ResumeLayout(false);
        }

        /// <summary>
        /// Looks only at root nodes and their direct children: a root is expanded when any child's
        /// text contains the typed text, ignoring case, and collapsed otherwise. Typing "ab"
        /// expands a root with a child "Tab" and collapses every root without such a child.
        /// Grandchildren are not searched, and empty text leaves all expansions as they were.
        /// </summary>
        private void FilterTree(string text)
        {
            if (!shouldFilterOnText || string.IsNullOrEmpty(text))
                return;

            foreach (Nevron.UI.WinForm.Controls.NTreeNode node in treeView.Nodes)
            {
                bool match = false;
                foreach (Nevron.UI.WinForm.Controls.NTreeNode child in node.Nodes)
                {
                    if (child.Text != null && child.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        match = true;
                        break;
                    }
                }

                // Assigning in both cases means roots expanded by an earlier search close again
                // once they stop matching.
                node.Expanded = match;
            }
        }

        /// <summary>
        /// Fades the popup out only if it is showing and focus went somewhere outside this control;
        /// a null control counts as outside.
        /// </summary>
        private void ClosePopupUnlessOwn(Control control)
        {
            if (!IsOwnControl(control) && popup.IsPopup)
                popup.FadeOut();
        }

        /// <summary>
        /// A null node skips all highlighting, but still replaces SelectedNode and raises the event
        /// if a node was selected before.
        /// </summary>
        private void SelectNode(Nevron.UI.WinForm.Controls.NTreeNode node)
        {
            if (node != null)
            {
                // Wrapping the write in suppressFilter keeps the choice from collapsing the roots
                // that do not contain the chosen text.
                suppressFilter = true;
                textBox.Text = node.Text;
                suppressFilter = false;

                // The XOR removes the bold flag that was added when the previous node was
                // highlighted.
                if (highlightedNode != null)
                    highlightedNode.Font = new Font(highlightedNode.Font, highlightedNode.Font.Style ^ FontStyle.Bold);

                highlightedNode = node;
                highlightedNode.Font = new Font(highlightedNode.Font, highlightedNode.Font.Style | FontStyle.Bold);

                // change the color of the nodes as well...
                foreach (Nevron.UI.WinForm.Controls.NTreeNode treeNode in treeView.Nodes)
                {
                    // Every node in the tree is reset first, so only the chosen node and its
                    // parent keep special colours.
                    ResetNodeColors(treeNode);
                }

                foreach (Nevron.UI.WinForm.Controls.NTreeNode treeNode in treeView.SelectedNodes)
                {
                    // Clears the tree's own selection background, so that only the blue set below
                    // marks the choice.
                    treeNode.BackColor = Color.Transparent;
                }

                node.ArrowColor = Color.Blue;
                node.BackColor = Color.Blue;
                node.ForeColor = Color.White;

                // The parent of the chosen node gets blue text and a black arrow, to show which
                // branch holds the choice.
                if (node.ParentNode != null)
                {
                    node.ParentNode.ArrowColor = Color.Black;
                    node.ParentNode.ForeColor = Color.Blue;
                }
            }

            // Choosing the node that is already selected raises no event.
            if (node != SelectedNode)
            {
                SelectedNode = node;

                if (selectedNodeChanged != null)
                    selectedNodeChanged(this, new NTreeNodeEventArgs(SelectedNode));
            }
        }

        /// <summary>
        /// Recurses depth-first through all descendants of the given node.
        /// </summary>
        private void ResetNodeColors(Nevron.UI.WinForm.Controls.NTreeNode treeNode)
        {
            treeNode.ArrowColor = Color.White;
            treeNode.BackColor = Color.Transparent;
            treeNode.ForeColor = Color.Black;

            foreach (Nevron.UI.WinForm.Controls.NTreeNode child in treeNode.Nodes)
                ResetNodeColors(child);
        }

        private void OnTextBoxMouseDown(object sender, MouseEventArgs e)
        {
            // Only a left click honours the armed select-all, but any click disarms it.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && selectAllOnMouseDown)
                textBox.SelectAll();

            selectAllOnMouseDown = false;
        }

        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            if (!suppressFilter)
                FilterTree(textBox.Text);
        }

        private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Enter commits the typed text; Escape only acts while the popup is showing.
            if (e.KeyCode == Keys.Enter)
                SelectNodeByText();
            else if (e.KeyCode == Keys.Escape && popup.IsPopup)
                popup.FadeOut();
        }

        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            // If the text box already shows the node's text, writing it again would change
            // nothing, so the event is raised here instead; otherwise the text is written, and
            // TextChanged then runs the filter because suppressFilter is false.
            if (e.KeyCode == Keys.Enter && treeView.SelectedNode != null)
            {
                popup.FadeOut();

                // if the two are the same no event will be raised, therefor we raise it here...
                if (textBox.Text == treeView.SelectedNode.Text && selectedNodeChanged != null)
                    selectedNodeChanged(this, new NTreeNodeEventArgs(treeView.SelectedNode));
                else
                    textBox.Text = treeView.SelectedNode.Text;
            }
        }

        private void OnTreeMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click chooses the tree's selected node and closes the popup.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && treeView.SelectedNode != null)
            {
                SelectNode(treeView.SelectedNode);
                popup.FadeOut();
            }
        }

        private void OnTreeNodeCollapsed(object sender, MouseEventArgs e)
        {
            // Expanding or collapsing changes the tree's height, so the popup is repositioned.
            popup.UpdatePopupPosition();
        }

        private void OnTreeNodeExpanded(object sender, MouseEventArgs e)
        {
            popup.UpdatePopupPosition();
        }

        private void OnTreeGotFocus(object sender, EventArgs e)
        {
            textBox.BackColor = Color.White;
        }

        private void OnTreeLostFocus(object sender, EventArgs e)
        {
            // A grey text box shows that the tree has lost focus; the popup then closes unless the
            // form's active control is part of this control or there is no form.
            textBox.BackColor = Color.LightGray;

            Form form = FindForm();
            ClosePopupUnlessOwn(form != null ? form.ActiveControl : null);
        }

        private void OnControlSizeChanged(object sender, EventArgs e)
        {
            textBox.Width = Width;
            LayoutButton();
        }

        /// <summary>
        /// With a 150-pixel control and a 100×20 tree, dropdownWidth becomes 150 and the tree
        /// becomes 150×35.
        /// </summary>
        private void ResizeDropdown()
        {
            if (!resizeDropdownEnabled || customDropdownSize)
                return;

            dropdownWidth = Math.Max(dropdownWidth, Width);
            treeView.Size = new Size(dropdownWidth, Math.Max(treeView.Height, minimumDropdownHeight));
        }

        #endregion

        #region Public methods

        public void AddNode(Nevron.UI.WinForm.Controls.NTreeNode node)
        {
            if (node != null)
            {
                // The first node added clears the "Select..." placeholder.
                if (textBox.Text == "Select...")
                    textBox.Text = "";

                // Root nodes keep their font name and size but get a style that is bold alone.
                node.Font = new Font(node.Font.Name, node.Font.Size, FontStyle.Bold);
                treeView.Nodes.Add(node);
            }
        }

        protected void Clear()
        {
            treeView.Nodes.Clear();
        }

        /// <summary>
        /// The tree's root nodes.
        /// </summary>
        protected NTreeNodeCollection Nodes
        {
            get { return treeView.Nodes; }
        }

        /// <summary>
        /// The member of an item whose text names the item's node.
        /// </summary>
        protected string GetItem_DefaultName<T>()
        {
            return "Name";
        }

        /// <summary>
        /// The item of the tree's node named as the selected node; null when none is selected or found.
        /// </summary>
        protected T GetItemFromSelectedName<T>() where T : class
        {
            if (SelectedNode == null)
                return null;
            // Returns the Tag of the first node GetNodes yields with the same Name and a Tag of
            // type T; failing that, the selected node's own Tag if it is a T, else null.
            var node = treeView.GetNodes(n => n.Name == SelectedNode.Name && n.Tag is T).FirstOrDefault();
            return node != null ? (T)node.Tag : SelectedNode.Tag as T;
        }

        public void CollapseSelectTree(int level)
        {
            treeView.CollapseSelectTree(level);
        }

        void OnTreeNodeFocusChanged(object sender, EventArgs e)
        {
            // Each move of focus within the tree chooses the node at once, so arrow keys select as
            // they move.
            if (treeView.SelectedNode != null)
                SelectNode(treeView.SelectedNode);
        }

        void LayoutButton()
        {
            // The arrow sits 2 pixels from the right edge and the panel 4 pixels further left; at
            // a width of 150 they are placed at x 132 and 128.
            arrowButton.Location = new System.Drawing.Point(Width - arrowButton.Width - 2, 1);
            buttonPanel.Location = new System.Drawing.Point(Width - arrowButton.Width - 6, 0);
        }

        void OnArrowMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button acts; while the popup is closed, a click sizes the tree, shows
            // the popup and arms select-all for the next click in the text box.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (popup.IsPopup)
                {
                    popupOffset = new System.Drawing.Point(0, 0);
                }
                else
                {
                    if (popupOffset.X == 0)
                    {
                        popupOffset = new System.Drawing.Point(0 - popup.Width + arrowButton.Width,
                                                              0 + textBox.Height);
                    }

                    ResizeDropdown();

                    popup.ShowPopup();

                    selectAllOnMouseDown = true;
                }
            }
        }

        /// <summary>
        /// Compares only the descendants of each root, not the roots themselves. The loop stops
        /// early only when a match was found and the text is longer than two characters; otherwise
        /// later roots are searched as well.
        /// </summary>
        void SelectNodeByText()
        {
            foreach (Nevron.UI.WinForm.Controls.NTreeNode node in treeView.Nodes)
            {
                if (FindAndSelect(node, "" + textBox.Text) && textBox.Text.Length > 2)
                    return;
            }
        }

        /// <summary>
        /// Compares each child's text with the text box's current text; a match is chosen and the
        /// popup faded out, and otherwise the child's own children are searched. Once a match is
        /// found, the node is made visible and its parent expanded, so the path down to the match
        /// opens.
        /// </summary>
        bool FindAndSelect(NTreeNode toNode, string filter)
        {
            bool found = false;
            foreach (Nevron.UI.WinForm.Controls.NTreeNode treeNode in toNode.Nodes)
            {
                // Prefixing "" turns a null text into an empty string before the comparison.
                if ("" + treeNode.Text == "" + textBox.Text)
                {
                    found = true;
                    SelectNode(treeNode);
                    popup.FadeOut();
                }

                if (!found && treeNode.Nodes.Count > 0)
                {
                    found = FindAndSelect(treeNode, filter);
                }

                if (found)
                {
                    treeNode.IsVisible = true;
                    toNode.Expanded = true;
                }
            }

            return found;
        }

        #endregion

    }

    /// <summary>
    /// NTreeNode event arguments
    /// </summary>
    public sealed class NTreeNodeEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// Set once by the constructor and read through Node.
        /// </summary>
        private readonly Nevron.UI.WinForm.Controls.NTreeNode node;

        #endregion

        #region Constructor

        public NTreeNodeEventArgs(NTreeNode node)
        {
            this.node = node;
        }

        #endregion

        #region Public Properties

        public NTreeNode Node
        {
            get { return node; }
        }

        #endregion
    }
}
