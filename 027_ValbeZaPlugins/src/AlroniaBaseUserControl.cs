/*
 * Base WinForms user control that hooks into the datafeed adapter manager, tracks its own closing,
 * closed and async-busy state, and exposes itself through the IControl interface. The constructor
 * subscribes to the manager's Connected event. Each raise passes the manager's current
 * take-control datafeed and symbols to the overridable UpdateDatafeedTakeControl hook. OnClosed or
 * OnDispose removes that subscription again. OnClosing lets Closing handlers veto a close through
 * a ref flag, and PerformOperationAsync counts running operations for IsInAsyncOperation. Every
 * IControl member is an explicit implementation that forwards straight to the inherited Control
 * member of the same name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace ValbeZa.Plugins
{
    /// <summary>
    /// Base class for ValbeZa [required] user controls.
    /// Implements <see cref="IControl"/> - interface to access/translate all user controls.
    /// </summary>
    public class AlroniaBaseUserControl : BaseUserControl, IControl, IDisposable, IControlClosing, IControlClosed, IEducationDataProvider
    {
        /// <summary>
        /// Backing field for ControlHost; only the ControlHost setter writes it, and only when the
        /// new value differs.
        /// </summary>
        private IControlHost controlHost;
        /// <summary>
        /// Number of PerformOperationAsync calls still running. It is raised before the action
        /// starts and lowered in a finally block, so overlapping calls nest: two running gives 2,
        /// and after one finishes it is 1 and IsInAsyncOperation stays true.
        /// </summary>
        private int asyncOperations;

        /// <summary>
        /// Becomes true only in OnClosed, through the private IsClosed setter; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool isClosed;

        #region Events

        /// <summary>
        /// Occurs when the user control is closed.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Occurs when the user control is closing.
        /// </summary>
        public event EventHandler<ClosingEventArgs> Closing;

        #endregion

        /// <summary>The control's inner padding, one side at a time.</summary>
        public int PadTop { get { return Padding.Top; } set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); } }
        /// <summary>
        /// Padding is a struct, so the property hands out a copy and one side cannot be changed in
        /// place; each Pad setter builds a whole new Padding and assigns it back. Example: with
        /// padding (1,2,3,4), setting PadLeft to 9 gives (9,2,3,4).
        /// </summary>
        public int PadLeft { get { return Padding.Left; } set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); } }
        public int PadRight { get { return Padding.Right; } set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); } }
        public int PadBottom { get { return Padding.Bottom; } set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); } }

        /// <summary>
        /// A constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlroniaBaseUserControl()
        {
            // The subscription lasts until OnClosed or OnDispose removes it. Until then the
            // manager's event holds a delegate that references this control.
            DatafeedAdapterManager.Connected += DatafeedAdapterManagerConnected;
        }

        #region Properties

        /// <summary>
        /// How the host docks this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DockContainer DockContainer { get; } = new DockContainer();

        /// <summary>
        /// The action buttons the host gives this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ActionButtons ActionButtons { get; } = new ActionButtons();

        /// <summary>
        /// Gets whether the user control is closed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsClosed
        {
            get { return isClosed; }
            private set { isClosed = value; }
        }

        /// <summary>
        /// Gets whether the content in the user control contains valid data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool IsControlValid => true;

        /// <summary>
        /// Gets whether the user control is in an async operation.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsInAsyncOperation => asyncOperations > 0;

        /// <summary>
        /// Gets or sets the host of the user control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IControlHost ControlHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return controlHost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // IControlHost is an interface, so == compares references; assigning the current
                // host again returns early and does not call OnControlHostChanged.
                if (controlHost == value)
                    return;

                // The old host is captured before the field is overwritten so the override
                // receives both the old and the new host.
                var prevControlHost = controlHost;
                controlHost = value;
                OnControlHostChanged(prevControlHost, value);
            }
        }

        /// <summary>
        /// The window the control is shown in; null when it is not in one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected IContentWindow ParentContentWindow
        {
            // FindForm walks up the parent chain to the containing Form; the 'as' cast yields null
            // both when there is no form and when the form is not an IContentWindow.
            get { return FindForm() as IContentWindow; }
        }

        /// <summary>
        /// The pane (the window) the control is shown in; null when it is in none.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Form ParentContentPane
        {
            get { return FindForm(); }
        }

        /// <summary>
        /// Closes the pane the control is shown in.
        /// </summary>
        protected void ClosePane()
        {
            // Inside a form, the whole form is closed, not just this control. Outside one, the
            // control is only detached from its parent; with no parent nothing happens.
            var pane = ParentContentPane;
            if (pane != null)
                pane.Close();
            else
                Parent?.Controls.Remove(this);
        }

        /// <summary>
        /// Gets the window host of the user control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IWindowControlHost WindowControlHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null when no host is set or when the host does not implement IWindowControlHost.
                return controlHost as IWindowControlHost;
            }
        }

        #endregion

        #region IControl 

        /// <summary>
        /// Gets the control that this control adapts.
        /// </summary>
        /// <returns>The control being adapted.</returns>
        public Control GetControl() => this;

        /// <summary>
        /// Fires the ControlHostChanged event.
        /// </summary>
        /// <param name="prevControlHost">Previous control host.</param>
        /// <param name="newControlHost">New control host.</param>
        protected virtual void OnControlHostChanged(IControlHost prevControlHost, IControlHost newControlHost)
        {
        }

        /// <summary>
        /// Performs an async operation.
        /// Set the IsInAsyncOperation to true, prepares the UICues
        /// and after the method returns set IsInAsyncOperation to false and reset the UIcues.
        /// </summary>
        /// <param name="action">Asynchronous task.</param>
        /// <param name="decorate">Whether to decorate the user control with corresponding UICues.</param>
        /// <returns>The task of the operation.</returns>
        protected async Task PerformOperationAsync(Func<Task> action, bool decorate = false)
        {
            // backup the current cursor.
            Cursor oldCursor = Cursor;
            // Decoration is optional; without it, the cursor and focus visuals are untouched and
            // only the operation counter changes.
            if (decorate)
            {
                // fire the GotFocus event to make sure that this
                // also shows the caption decoration - which is hidden
                // when not focused.
                OnGotFocus(new EventArgs());

                // show wait cursor.
                Cursor = Cursors.WaitCursor;
            }

            // no need lock here - the ui will wait for this to end.
            asyncOperations++;
            // The action is invoked inside the try, so the counter and cursor are still restored
            // if action() throws synchronously, returns a faulted task, or returns null (awaiting
            // null throws NullReferenceException).
            try
            {
                var task = action();
                await task;
            }
            finally
            {
                // The cursor is restored only when decorate set the wait cursor. It goes back to
                // the value captured before the call, not to a default cursor.
                if (decorate)
                {
                    // restore cursor.
                    Cursor = oldCursor;
                }

                // Every increment above is paired with this decrement, which runs whether the
                // awaited task completed, faulted or was cancelled.
                asyncOperations--;
            }
        }

        #endregion

        #region Closin/Closed

        /// <summary>
        /// Fires the Closing event.
        /// </summary>
        /// <param name="cancel"><c>True</c>, if the user control wants to cancel the close action.</param>
        public virtual void OnClosing(ref bool cancel)
        {
            // With no subscribers the method returns early and leaves the caller's cancel value
            // unchanged.
            if (Closing == null)
                return;

            // A single args object is shared by all handlers, so the result is whatever Cancel
            // holds after the last handler runs. Example: if handler A sets Cancel to true and
            // handler B then sets it to false, the close is not cancelled.
            var args = new ClosingEventArgs();

            Closing(this, args);

            // This overwrites the caller's flag, so a true that was passed in becomes false unless
            // a handler keeps Cancel true.
            cancel = args.Cancel;
        }

        /// <summary>
        /// Closes the dialog the control stands in with the result.
        /// </summary>
        protected void EndDialog(DialogResult result)
        {
            // Setting DialogResult on a form shown with ShowDialog closes that form with the
            // result. Without a containing form, nothing happens.
            var form = FindForm();
            if (form != null)
                form.DialogResult = result;
        }

        /// <summary>
        /// Fires the Closed event.
        /// </summary>
        public virtual void OnClosed()
        {
            // The manager subscription is dropped first, so a Connected raise that comes after
            // closing no longer reaches UpdateDatafeedTakeControl.
            DatafeedAdapterManager.Connected -= DatafeedAdapterManagerConnected;

            // IsClosed is set before Closed is raised, so Closed handlers already see the control
            // as closed.
            IsClosed = true;

            if (Closed != null)
                Closed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called by a control on its explicit disposal: a control disposed without being closed leaves the
        /// datafeed adapter manager's notices too.
        /// </summary>
        protected virtual void OnDispose()
        {
            // Removes the same handler that the constructor added, for controls that are disposed
            // without going through OnClosed.
            DatafeedAdapterManager.Connected -= DatafeedAdapterManagerConnected;
        }

        /// <summary>
        /// The sender and event data are ignored. The current values are read from the manager at
        /// the moment of each Connected raise and handed to the hook.
        /// </summary>
        private void DatafeedAdapterManagerConnected(object sender, EventArgs e)
        {
            UpdateDatafeedTakeControl(
                DatafeedAdapterManager.DatafeedTakeControl,
                DatafeedAdapterManager.DatafeedTakeControlSymbols);
        }

        /// <summary>
        /// Called when a datafeed takes control of symbols; a control showing them overrides it.
        /// </summary>
        protected virtual void UpdateDatafeedTakeControl(IDatafeed datafeed, IEnumerable<string> symbols)
        {
        }

        #endregion

        /// <summary>
        /// GetType returns the runtime type, so each subclass gets an id built from its own type
        /// unless it overrides this property.
        /// </summary>
        [Browsable(false)]
        public virtual string TypeId => AtUtilities.GetSerializationSafeName(GetType());

        /// <summary>
        /// The explicit IControl implementations below are reachable only through an IControl
        /// reference. Each one forwards unchanged to the Control member of the same name, so
        /// behaviour through the interface matches direct use of the control.
        /// </summary>
        int IControl.Bottom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Bottom;
            }
        }

        /// <summary>
        /// Setting Bounds moves and resizes the control in one assignment.
        /// </summary>
        Rectangle IControl.Bounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Bounds;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Bounds = value;
            }
        }

        bool IControl.CanFocus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CanFocus;
            }
        }

        bool IControl.CanSelect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CanSelect;
            }
        }

        /// <summary>
        /// Client area excludes borders and scroll bars, unlike Bounds.
        /// </summary>
        Rectangle IControl.ClientRectangle => ClientRectangle;

        Size IControl.ClientSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ClientSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ClientSize = value;
            }
        }

        bool IControl.ContainsFocus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ContainsFocus;
            }
        }

        bool IControl.Created
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Created;
            }
        }

        bool IControl.IsDisposed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsDisposed;
            }
        }

        bool IControl.Disposing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Disposing;
            }
        }

        bool IControl.Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Enabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Enabled = value;
            }
        }

        int IControl.Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Height = value;
            }
        }

        bool IControl.IsHandleCreated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsHandleCreated;
            }
        }

        bool IControl.IsMirrored
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsMirrored;
            }
        }

        int IControl.Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Left;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Left = value;
            }
        }

        Point IControl.Location
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Location;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Location = value;
            }
        }

        Padding IControl.Margin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Margin;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Margin = value;
            }
        }

        string IControl.Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Name = value;
            }
        }

        /// <summary>
        /// Setting Parent through the interface re-parents the control: it leaves its old parent's
        /// Controls collection and joins the new one's, and null detaches it.
        /// </summary>
        Control IControl.Parent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Parent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Parent = value;
            }
        }

        Region IControl.Region
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Region;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Region = value;
            }
        }

        int IControl.Right
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Right;
            }
        }

        Size IControl.Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Size;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Size = value;
            }
        }

        int IControl.TabIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TabIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                TabIndex = value;
            }
        }

        bool IControl.TabStop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TabStop;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                TabStop = value;
            }
        }

        object IControl.Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Tag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Tag = value;
            }
        }

        int IControl.Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Top;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Top = value;
            }
        }

        bool IControl.Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Visible = value;
            }
        }

        int IControl.Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Width = value;
            }
        }

        /// <summary>
        /// PreferredSize is computed by the layout engine from the control's contents; it is
        /// read-only here.
        /// </summary>
        Size IControl.PreferredSize => PreferredSize;

        Padding IControl.Padding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Padding;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Padding = value;
            }
        }

        /// <summary>
        /// Queues the delegate onto the thread that owns the control's handle and returns without
        /// waiting for it to run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.IAsyncResult IControl.BeginInvoke(Delegate method)
        {
            return BeginInvoke(method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.BringToFront()
        {
            BringToFront();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IControl.Contains(Control ctl)
        {
            return Contains(ctl);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.CreateControl()
        {
            CreateControl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IControl.Focus()
        {
            return Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Hide()
        {
            Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Invalidate(Region region)
        {
            Invalidate(region);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Invalidate(Region region, bool invalidateChildren)
        {
            Invalidate(region, invalidateChildren);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Invalidate()
        {
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Invalidate(bool invalidateChildren)
        {
            Invalidate(invalidateChildren);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Invalidate(Rectangle rc)
        {
            Invalidate(rc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Invalidate(Rectangle rc, bool invalidateChildren)
        {
            Invalidate(rc, invalidateChildren);
        }

        /// <summary>
        /// Unlike BeginInvoke, this blocks the caller until the delegate has run on the control's
        /// thread and returns its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Object IControl.Invoke(Delegate method)
        {
            return Invoke(method);
        }

        /// <summary>
        /// Converts a point from screen coordinates to this control's client coordinates;
        /// PointToScreen below does the reverse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Drawing.Point IControl.PointToClient(Point p)
        {
            return PointToClient(p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Drawing.Point IControl.PointToScreen(Point p)
        {
            return PointToScreen(p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Drawing.Rectangle IControl.RectangleToClient(Rectangle r)
        {
            return RectangleToClient(r);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Drawing.Rectangle IControl.RectangleToScreen(Rectangle r)
        {
            return RectangleToScreen(r);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Select()
        {
            Select();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.SendToBack()
        {
            SendToBack();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.SetBounds(int x, int y, int width, int height)
        {
            SetBounds(x, y, width, height);
        }

        /// <summary>
        /// Only the parts named in specified are applied; the other arguments are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.SetBounds(int x, int y, int width, int height, BoundsSpecified specified)
        {
            SetBounds(x, y, width, height, specified);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Show()
        {
            Show();
        }

        /// <summary>
        /// Forces an immediate repaint of areas already invalidated, instead of waiting for the
        /// next paint message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IControl.Update()
        {
            Update();
        }
    }
}
