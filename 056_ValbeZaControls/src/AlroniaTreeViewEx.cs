/*
 * A Nevron tree view that exposes check notifications as BeforeCheck and AfterCheck events and
 * ignores key presses and mouse moves. Failures in mouse-down handling and node sizing become no
 * action or an empty size. ProcessItemNotify raises BeforeCheck for notification 2052 before the
 * base handling, and a veto set by a handler stops everything. AfterCheck is raised for 2054 after
 * the base handling.
 */
using System;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaTreeViewEx : NTreeViewEx
    {
        public event NLightUIItemNotifyEventHandler AfterCheck;

        public event NLightUIItemNotifyEventHandler BeforeCheck;

        /// <summary>
        /// Empty body, so the base key-press handling never runs.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
        }

        protected override void ProcessItemNotify(NLightUIItemNotifyData data)
        {
            if (data.EventID == 2052)
            {
                if (BeforeCheck != null)
                {
                    BeforeCheck(this, data);
                }

                // A handler setting Veto skips the base processing, so the notification goes no
                // further and AfterCheck is not raised.
                if (data.NotifyData.Veto)
                {
                    return;
                }
            }

            base.ProcessItemNotify(data);

            if (data.EventID == 2054 && AfterCheck != null)
            {
                AfterCheck(this, data);
            }
        }

        protected override NSize GetNodeSize(NTreeNode node, NRectangle view, NPoint proposedLocation)
        {
            try
            {
                return base.GetNodeSize(node, view, proposedLocation);
            }
            catch (Exception)
            {
                // A failed measurement yields a zero size instead of an exception.
                return new NSize(0f, 0f);
            }
        }

        public void CheckAll()
        {
            foreach (NTreeNode node in NodesFlat)
            {
                node.Checked = true;
            }
        }

        public void UncheckAll()
        {
            foreach (NTreeNode node in NodesFlat)
            {
                node.Checked = false;
            }
        }
    }
}
