/*
 * A Windows Forms user control serves as the base editor for datafeed connection parameters. Its
 * virtual IDatafeedConnectParamsControl members have permissive defaults: validation passes, the
 * finish disclaimer is requested, and the defaults and closing hooks do nothing. Derived controls
 * override these members to give them behaviour. IControl is implemented explicitly: a few members
 * read or write the real control, and the rest return fixed values or discard input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    public class DatafeedConnectParamsControlBase : AlroniaBaseUserControl, IDatafeedConnectParamsControl, IControl, System.IDisposable
    {
        private ICore core;
        private bool isEditMode;

        public DatafeedConnectParamsControlBase()
        {
        }

        /// <summary>
        /// This property is not virtual. Reading it yields null and assignments are discarded, so a
        /// derived control that needs the core must keep its own reference.
        /// </summary>
        public ICore Core { get => null; set { } }
        /// <summary>
        /// By default this returns null and ignores assignments, so only an override gives it
        /// meaning.
        /// </summary>
        public virtual DatafeedConnectParameters ConnectParameters { get => null; set { } }
        public virtual bool IsEditMode { get => true; set { } }
        /// <summary>
        /// Every input counts as valid by default, and a derived control narrows this by overriding
        /// it.
        /// </summary>
        public virtual bool CheckIsValid() => true;
        public virtual bool ShowFinishDisclaimer() => true;
        public virtual void SetUpDefaults(AccountConnection connection) { }
        public virtual void OnClosing(AccountConnection prevAccConn, AccountConnection accountConnection) { }
        /// <summary>
        /// The explicit IControl members below are reached only through an IControl reference.
        /// Calls made on the control type itself use the inherited Control members instead.
        /// </summary>
        IAsyncResult IControl.BeginInvoke(Delegate method) => default(IAsyncResult);
        void IControl.BringToFront() { }
        bool IControl.Contains(Control ctl) => true;
        void IControl.CreateControl() { }
        bool IControl.Focus() => true;
        void IControl.Hide() { }
        void IControl.Invalidate(Region region) { }
        void IControl.Invalidate(Region region, bool invalidateChildren) { }
        void IControl.Invalidate() { }
        void IControl.Invalidate(bool invalidateChildren) { }
        void IControl.Invalidate(Rectangle rc) { }
        void IControl.Invalidate(Rectangle rc, bool invalidateChildren) { }
        object IControl.Invoke(Delegate method) => default(object);
        Point IControl.PointToClient(Point p) => default(Point);
        Point IControl.PointToScreen(Point p) => default(Point);
        Rectangle IControl.RectangleToClient(Rectangle r) => default(Rectangle);
        Rectangle IControl.RectangleToScreen(Rectangle r) => default(Rectangle);
        void IControl.Select() { }
        void IControl.SendToBack() { }
        void IControl.SetBounds(int x, int y, int width, int height) { }
        void IControl.SetBounds(int x, int y, int width, int height, BoundsSpecified specified) { }
        void IControl.Show() { }
        void IControl.Update() { }
        int IControl.Bottom => default(int);
        /// <summary>
        /// Bounds forwards both ways to the inherited Control. ClientRectangle, PreferredSize and
        /// the getters of ClientSize, Location, Margin, Size and Padding also read the real
        /// control, while the other setters here drop their value.
        /// </summary>
        Rectangle IControl.Bounds { get => Bounds; set => Bounds = value; }
        bool IControl.CanFocus => true;
        bool IControl.CanSelect => true;
        Rectangle IControl.ClientRectangle => this.ClientRectangle;
        Size IControl.ClientSize { get => this.ClientSize; set { } }
        bool IControl.ContainsFocus => true;
        bool IControl.Created => true;
        bool IControl.IsDisposed => true;
        bool IControl.Disposing => true;
        bool IControl.Enabled { get => true; set { } }
        int IControl.Height { get => 0; set { } }
        bool IControl.IsHandleCreated => true;
        bool IControl.IsMirrored => true;
        int IControl.Left { get => 0; set { } }
        Point IControl.Location { get => this.Location; set { } }
        Padding IControl.Margin { get => this.Margin; set { } }
        string IControl.Name { get => null; set { } }
        Control IControl.Parent { get => null; set { } }
        Region IControl.Region { get => null; set { } }
        int IControl.Right => default(int);
        Size IControl.Size { get => this.Size; set { } }
        int IControl.TabIndex { get => 0; set { } }
        bool IControl.TabStop { get => true; set { } }
        object IControl.Tag { get => null; set { } }
        int IControl.Top { get => 0; set { } }
        bool IControl.Visible { get => true; set { } }
        int IControl.Width { get => 0; set { } }
        Size IControl.PreferredSize => this.PreferredSize;
        Padding IControl.Padding { get => this.Padding; set { } }
    }
}
