/*
 * Presents instrument lists as a drop-down tree under one root, grouped by list type. Assigning
 * InstrumentsList rebuilds the tree: it clears the items, adds the root node, then places each
 * list's linked node under a type node that is created the first time its type appears. Choosing a
 * node raises SelectedInstListChanged with the list taken from that node, then
 * SelectedIndexChanged. _currentUserSelection is true only after SelectedList was given a non-null
 * list, and ValidateUserSelection fails only while that holds and no list resolves from the
 * selected name. Setting Core copies the user setting that decides whether an empty selection is
 * allowed.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public sealed class CtlInstrumentListsComboBox : CtlTreeComboBox
    {
        private IEnumerable<IInstrumentsList> _easInstrumentsList;
        private EventHandler<InstrumentsListEventArgs> _easSelectedInstListChanged;

        private bool _currentUserSelection;

        private ICore _core;

        /// <summary>
        /// The member name from GetItem_DefaultName, used as the key when a list is turned into a
        /// linked node.
        /// </summary>
        [DefaultValue("")]
        private string ValueMember
        {
            get { return GetItem_DefaultName<IInstrumentsList>(); }
        }

        public event EventHandler<InstrumentsListEventArgs> SelectedInstListChanged
        {
            add { _easSelectedInstListChanged += value; }
            remove { _easSelectedInstListChanged -= value; }
        }

        public CtlInstrumentListsComboBox()
        {
            ClearValue();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICore Core
        {
            get { return _core; }
            set
            {
                // A null core is ignored, so the earlier core and AllowEmptyList stay in place.
                if (value == null) return;
                _core = value;
                AllowEmptyList = value.Common.UserSettingEmptyInstrumentsListAllowed;
            }
        }

        /// <summary>
        /// Stays true until a Core is assigned.
        /// </summary>
        public bool AllowEmptyList { get; set; } = true;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IInstrumentsList> InstrumentsList
        {
            get { return _easInstrumentsList; }
            set
            {
                // Every assignment rebuilds the tree, even when the same sequence is assigned
                // again.
                _easInstrumentsList = value;
                FillItems();
            }
        }

        public bool ValidateUserSelection()
        {
            // Passes when no explicit selection was made, or when that selection still resolves to
            // a list.
            return !_currentUserSelection || SelectedList != null;
        }

        public IInstrumentsList GetSelectedList(bool refreshIfNeed = true)
        {
            // With refreshIfNeed the read goes through SelectedList and may clear the selection
            // flag; without it, the selected name is only resolved.
            return refreshIfNeed ? SelectedList : GetItemFromSelectedName<IInstrumentsList>();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IInstrumentsList SelectedList
        {
            get
            {
                var retVal = GetItemFromSelectedName<IInstrumentsList>();
                // When nothing resolves and empty lists are not allowed, null is returned and the
                // flag is kept, so ValidateUserSelection then reports false. When empty lists are
                // allowed, the flag is cleared first and validation passes.
                if (retVal != null || !AllowEmptyList) return retVal;

                ClearValue();

                return null;
            }
            set
            {
                if (value != null)
                {
                    // Builds a linked node for the list with the same key used when filling the
                    // tree.
                    SelectedNode = value.GetAsLinkedNode<IInstrumentsList>(ValueMember);
                    _currentUserSelection = true;
                }
                else
                {
                    ClearValue();
                    _currentUserSelection = false;
                }
            }
        }

        private bool SelectedInstListFromHelper_Filter(NTreeNode linkedNode, IInstrumentsList selectedVbList)
        {
            return LinkedNodeExtensions.GetItemFromNode<IInstrumentsList>(linkedNode) ==
                selectedVbList;
        }

        private void ClearValue()
        {
            _currentUserSelection = false;
        }

        private void FillItems()
        {
            // When IsEmpty reports the sequence empty, the tree keeps its previous items.
            if (!_easInstrumentsList.IsEmpty())
            {
                var easInstrumentsList = _easInstrumentsList;

                // Detaching the handler during the rebuild keeps node changes from raising
                // selection events. Re-attaching it afterwards leaves exactly one subscription,
                // because removing a handler that is not attached does nothing.
                SelectChanged -= CtlInstrumentListsComboBox_SelectChanged;

                FillItems(easInstrumentsList, (n, t) =>
                {
                    // The root is the node the inner FillItems adds first.
                    var rootNode = Nodes.First();
                    // A type node is found by parsing its text back into the enum, which depends
                    // on ToStringInvariant producing text that Enum.TryParse accepts.
                    var typeNode = rootNode.Nodes.FirstOrDefault(subNode =>
                    {
                        EnumInstrumentsListType testType;
                        return Enum.TryParse(subNode.Text, out testType) && testType == t;
                    });

                    if (typeNode == null)
                        rootNode.Nodes.Add(typeNode = new NTreeNode(t.ToStringInvariant()));

                    typeNode.Nodes.Add(n);
                });

                SelectChanged += CtlInstrumentListsComboBox_SelectChanged;
            }
        }

        private string GetTreeNodeText(IInstrumentsList l)
        {
            return string.Format("{0}", l.Name);
        }

        private void CtlInstrumentListsComboBox_SelectChanged(object sender, NTreeNodeEventArgs e)
        {
            // The list stored in the chosen node is reported first, then the index-style event
            // follows.
            var selectedList = e.Node.GetItemFromNode<IInstrumentsList>();
            var handler = _easSelectedInstListChanged;
            if (handler != null)
                handler(this, new InstrumentsListEventArgs(selectedList));
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised when the user picks another list.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        private event EventHandler<NTreeNodeEventArgs> SelectChanged
        {
            add { SelectedNodeChanged += value; }
            remove { SelectedNodeChanged -= value; }
        }

        /// <summary>
        /// An event about the lists: a change of a list shown here fills the tree again.
        /// </summary>
        public void OnEvent(InstrumentsListEventArgs e)
        {
            // Rebuilds only for an event with no name that refers to a list in the current
            // sequence.
            if (e.EventName == null && e.List != null && _easInstrumentsList != null && _easInstrumentsList.Contains(e.List))
                FillItems();
        }

        /// <summary>
        /// Fills the tree again: one root, and a node per list that <paramref name="place"/> puts under its type.
        /// </summary>
        private void FillItems(IEnumerable<IInstrumentsList> lists, Action<NTreeNode, EnumInstrumentsListType> place)
        {
            // Clears the tree and adds a fresh root before placing any list, so place can rely on
            // that root existing.
            Clear();
            AddNode(new NTreeNode(RootText));
            foreach (var list in lists)
                place(list.GetAsLinkedNode(ValueMember), list.InstrumentsListType);
        }

        private const string RootText = "Instrument Lists";

        private string GetGroupKeyId(IInstrumentsList t)
        {
            return t.InstrumentsListType.ToStringInvariant();
        }

        internal static NTreeNode GetGroupNode(IInstrumentsList model)
        {
            // The node's text and Name are both the invariant type name, the same text form that
            // FillItems parses when it looks for a type node.
            var item = new NTreeNode(model.InstrumentsListType.ToStringInvariant())
            {
                Name = model.InstrumentsListType.ToStringInvariant()
            };
            return item;
        }

        private string GetGroupKeyText(IInstrumentsList t)
        {
            // Looks up a localized label by the invariant type name in the current UI culture, and
            // uses that name itself when no resource exists.
            return Strings.ResourceManager.GetString(t.InstrumentsListType.ToStringInvariant(),
                Thread.CurrentThread.CurrentUICulture) ?? t.InstrumentsListType.ToStringInvariant();
        }
    }
}
