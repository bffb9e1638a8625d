/*
 * Hosts child controls in a tree of VirtualSplitContainerEx nodes rooted at RootSplitContainer,
 * and draws and drags the splitters between them. AddControls, AddControl and DeleteControl
 * reshape the tree through SplitContainer and PlaceControl. SplitterControls mirrors the hosted
 * controls in layout order. On each mouse event the handlers gather the current SplitterElement
 * list: OnMouseDown captures one splitter, OnMouseMove turns the drag into a fractional splitter
 * distance, and OnMouseUp releases it. SuspendLayout and ResumeLayout also switch off
 * CleanGhostControl, which removes the HostedGhost container. SaveSplitterState and
 * RestoreSplitterState move the layout through SplitterParamsEx using ID mappings that the caller
 * supplies.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Controls.SplitterEx
{
    public partial class SplitterControlEx : Control, INPaletteProvider
    {
        /// <summary>
        /// Raised from OnMouseUp when the right button is released inside the client rectangle,
        /// unless a caption drag is pending. The args carry the release point in client
        /// coordinates.
        /// </summary>
        public event EventHandler<PointEventArgs> ShowContextMenu;

        /// <summary>
        /// Hosted controls in layout order. AddControlsInColumns rebuilds this list from the tree
        /// after placement, and RestoreSplitterState compares it with the saved state.
        /// </summary>
        public List<Control> SplitterControls { get; }

        /// <summary>
        /// Root of the split tree. It is null until AddControlsInColumns first creates it and again
        /// after Reset; OnPaint, OnSizeChanged, OnMouseDown and OnMouseMove return early while it
        /// is null.
        /// </summary>
        public VirtualSplitContainerEx RootSplitContainer { get; set; }

        /// <summary>
        /// The splitter grabbed in OnMouseDown. While it is set, OnMouseMove drags it instead of
        /// only updating the cursor; OnMouseUp clears it on any button release.
        /// </summary>
        private SplitterElement _mouseCapturedSplitter;

        internal SplitterElement MouseCapturedSplitter
        {
            get { return _mouseCapturedSplitter; }
        }

        /// <summary>
        /// Colour of the border pen and caption when the sender control is not focused. When it is
        /// focused, GetBorderPen uses the RGB inverse: DodgerBlue (30,144,255) becomes (225,111,0).
        /// </summary>
        [DefaultValue(typeof (Color), "DodgerBlue"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Color DraggingPanelColor { get; set; }

        /// <summary>
        /// Set by RequestDragDrop when this control itself is the drag source. OnPaint then fills a
        /// 13-pixel caption strip, and the next mouse down or right-button release clears the flag.
        /// </summary>
        internal bool RenderDragCaption { get; private set; }

        /// <summary>
        /// Requested number of columns. Only AddControlsInColumns and Reset change it; 0 means no
        /// layout has been built yet.
        /// </summary>
        public int Columns { get; private set; }

        /// <summary>
        /// The one palette instance for the control's lifetime. The Palette setter copies into it
        /// rather than replacing it, so the handlers attached in the constructor stay attached.
        /// </summary>
        private readonly NPalette _palette;

        public SplitterControlEx()
        {
            // Double buffering keeps the border and caption repaints during drags from flickering.
            DoubleBuffered = true;

            RootSplitContainer = null;
            // Created once and only cleared afterwards, which is why the property has no setter.
            SplitterControls = new List<Control>();

            DraggingPanelColor = Color.DodgerBlue;
            Columns = 0;

            _palette = new NPalette();
            // These handlers are detached again in Dispose.
            _palette.ChangePalette += PaletteChanged;
            _palette.InitResources += PaletteInitResources;
        }

        /// <summary>
        /// Disposes the root container whether or not disposing is true, then detaches the palette
        /// handlers before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Split containers
            if (RootSplitContainer != null)
                RootSplitContainer.Dispose();

            _palette.ChangePalette -= PaletteChanged;
            _palette.InitResources -= PaletteInitResources;
            _palette.Style = null;

            // Managed
            base.Dispose(disposing);
        }

        /// <summary>
        /// This hides Control.SuspendLayout with a non-virtual method, so the flag is only set when
        /// the call goes through a SplitterControlEx reference. While the flag is set,
        /// CleanGhostControl does nothing.
        /// </summary>
        public void SuspendLayout()
        {
            _disableCleanControls = true;

            base.SuspendLayout();
        }

        /// <summary>
        /// Clears the flag outright rather than counting calls, so in nested Suspend/Resume pairs
        /// ghost cleanup comes back at the first ResumeLayout.
        /// </summary>
        public void ResumeLayout()
        {
            _disableCleanControls = false;
            base.ResumeLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (RootSplitContainer == null) return;

            var splitters = new List<SplitterElement>();

            // GetAllSplitters fills the list it is given rather than returning a new one.
            RootSplitContainer.GetAllSplitters(splitters);

            // Check that split container doesn't have any null panels
            if (CheckForNullSplitters(splitters, true))
            {
                // When CheckForNullSplitters finds a splitter with a null panel, this pass
                // collapses the tree instead of drawing anything.
                RootSplitContainer.RemoveNullSplitContainerAndPromotePanel();
                return;
            }

            // Render borders
            foreach (var splitter in splitters)
                e.Graphics.DrawRectangle(GetBorderPen(), splitter.SplitterRectangle);

            // Render caption
            if (RenderDragCaption)
                e.Graphics.FillRectangle(GetCaptionBrush(), 0, 0, ClientSize.Width, 13);
        }

        /// <summary>
        /// Splitter distances are stored as fractions of the size, so after a resize the panel
        /// bounds are recomputed from them and Refresh repaints at once.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (RootSplitContainer == null) return;

            RootSplitContainer.RecalculatePanelDistance();
            Refresh();
        }

        /// <summary>
        /// Adds a control to a specific panel
        /// </summary>
        /// <param name="control">Control to be added</param>
        /// <param name="senderControl">The target control, which X and Y will determine the target grid. If null, control will be added to the grid that contains few controls (or one control)</param>
        public void AddControl(Control control, Control senderControl = null, Orientation orientation = Orientation.Vertical)
        {
            // Adding a control twice is reported in a message box and ignored, whereas an unknown
            // senderControl below throws.
            if (SplitterControls.Contains(control))
            {
                MessageBox.Show("Control already exists. Cannot add");
                return;
            }

            if (senderControl != null && !SplitterControls.Contains(senderControl))
                throw new SplitterException($"The sender control {senderControl.Name} is not part of that Splitter.");

            // If sender control is specified we know exactly where to add control
            if (senderControl != null)
            {
                var containerWithHostControl = RootSplitContainer.FindContainerByControl(senderControl);

                // The index is 0 when the first hosted panel of the sender's container starts at
                // the sender's X, e.g. both at X 0. Otherwise it is null and the control is
                // appended to SplitterControls.
                PlaceControl(control, containerWithHostControl, containerWithHostControl.HostedPanels[0].Rectangle.X == senderControl.Location.X ? (int?) 0 : null);
            }
            else
            {
                var splitters = new List<SplitterElement>();
                RootSplitContainer.GetAllSplitters(splitters);

                // maxColumns is the largest vertical control count over the splitters' parent
                // containers. With no splitters it is Columns, or 1 when Columns is 0.
                var maxColumns = GetMaximumColumns(Columns, splitters.Select(c => c.ParentContainer).Cast<Control>().ToList());

                // We need to add grid
                if (maxColumns < Columns)
                    SplitContainer(RootSplitContainer);

                // Horizontal placement goes into the container FindFreeRow returns. Vertical
                // placement tries FindFreeSpace first and splits a container only when none has
                // room.
                if (orientation == Orientation.Horizontal)
                {
                    var containerWithFreeRows = RootSplitContainer.FindFreeRow();

                    PlaceControl(control, containerWithFreeRows);
                }
                else
                {
                    // Try to find container with space for new control
                    var containerWithFreeSpace = RootSplitContainer.FindFreeSpace();

                    // If container found, add new control to that container. Container has enough free space
                    if (containerWithFreeSpace != null)
                    {
                        PlaceControl(control, containerWithFreeSpace);

                        return;
                    }

                    // Container couldn't be found, because all container have controls inside of them. Need to split container
                    // Get lowest container, which Orientation is Vertically splitted
                    var trippleContainer = RootSplitContainer.FindLowestVerticalContainer();

                    // Create additional container
                    SplitContainer(trippleContainer);

                    PlaceControl(control, trippleContainer);
                }
            }
        }

        /// <summary>
        /// Deletes given control from splitter and swaps places
        /// </summary>
        /// <param name="control">Control to delete</param>
        /// <returns>Returns false if control wasn't found. Else returns true, if it was removed</returns>
        public bool DeleteControl(Control control)
        {
            // Layout and ghost cleanup stay suspended across the removal and the tree collapse,
            // and both return paths resume them.
            SuspendLayout();

            var removed = RootSplitContainer.RemoveHostedControl(control);

            if (!removed)
            {
                ResumeLayout();
                return false;
            }

            // After a control is removed the tree is compacted, promoting the panel that remains.
            RootSplitContainer.RemoveNullSplitContainerAndPromotePanel();

            ResumeLayout();

            return true;
        }

        /// <summary>
        /// Adds controls to a specific row
        /// </summary>
        /// <param name="columns">How many columns should be in one row</param>
        /// <param name="controls">Controls to add</param>
        public void AddControls(int columns, IList<Control> controls)
        {
            // The current Columns is passed as the starting count so AddControlsInColumns can
            // compare it with the requested count.
            AddControlsInColumns(Columns, columns, controls);
        }

        /// <summary>
        /// Ends any pending caption drag and ghost first. If the source is this control, it shows
        /// the caption strip; any other control, hosted or not, goes through AddPanelOnTarget. It
        /// captures the mouse in every case and always returns true.
        /// </summary>
        public bool RequestDragDrop(Control control)
        {
            RenderDragCaption = false;

            var contains = SplitterControls.Contains(control);

            CleanGhostControl();

            if (contains)
            {
                AddPanelOnTarget(control, control);
            }
            else if (control == this)
            {
                RenderDragCaption = true;
                Invalidate();
            }
            else
            {
                AddPanelOnTarget(control, control);
            }

            // Capturing the mouse routes the following move and release events here even when the
            // pointer leaves the control.
            Capture = true;

            return true;
        }

        /// <summary>
        /// Wraps the hosted panel item whose Control is the argument in a new
        /// VirtualSplitterPanelEx. It throws SplitterException when no container hosts the control.
        /// </summary>
        public VirtualSplitterPanelEx GetPanel(Control control)
        {
            var containerByControl = RootSplitContainer.FindContainerByControl(control);

            if (containerByControl == null)
                throw new SplitterException($"Cannot find panel with control type: {control.GetType()}");

            var result = new VirtualSplitterPanelEx
            {
                PanelItem = containerByControl.HostedPanels.FirstOrDefault(p => p.Control == control)
            };

            return result;
        }

        /// <summary>
        /// Does nothing while layout is suspended or when there is no ghost. Otherwise it empties
        /// both ghost panels, collapses the ghost and detaches it from the root, recolours every
        /// hosted control that is not docked Fill, and repaints.
        /// </summary>
        public void CleanGhostControl()
        {
            if (_disableCleanControls)
                return;

            if (HostedGhost == null)
                return;

            HostedGhost.Panel1.Controls.Clear();
            HostedGhost.Panel2.Controls.Clear();

            HostedGhost.RemoveNullSplitContainerAndPromotePanel();
            RootSplitContainer.RemoveSplitter(HostedGhost);

            GetAllControlsInSplitter()
                .Where(c => c.Dock != DockStyle.Fill)
                .ToList()
                .ForEach(c =>
                {
                    // Uses the palette's Normal tool colour, falling back to the Active tool
                    // colour when Normal is Transparent.
                    var correctValue = Palette.Tool(ToolBarStateType.Normal).Color;

                    if (correctValue == Color.Transparent)
                        correctValue = Palette.Tool(ToolBarStateType.Active).Color;

                    c.BackColor = correctValue;
                });

            Invalidate();
        }

        /// <summary>
        /// control2ID turns each control into a stored ID. This control's own ID is passed in with
        /// the tree walk, and the current Size is kept as an XmlSize.
        /// </summary>
        public SplitterParamsEx SaveSplitterState(Func<Control, int> control2ID)
        {
            var result = new SplitterParamsEx();
            result.SplitterExSize = new ValbeZa.Plugins.Xml.XmlSize(Size);
            result.RootContainerState = RootSplitContainer.SaveSplitContainerState(control2ID, control2ID(this));

            return result;
        }

        public void RestoreSplitterState(SplitterParamsEx splitterParamsEx, Func<int, Control> id2Control)
        {
            // Both checks map the saved IDs back through id2Control. Except compares as sets, so
            // order and duplicates are ignored. Example: hosted {A,B} against saved {A,B,C} leaves
            // C in extra and throws before ApplyTo changes anything.
            var missing = SplitterControls.Except(splitterParamsEx.RootContainerState.GetControls().Select(id2Control)).ToArray();
            var extra = splitterParamsEx.RootContainerState.GetControls().Select(id2Control).Except(SplitterControls).ToArray();

            if (missing.Any())
                throw new SplitterException("Missing control. Maybe control hosted inside of SplitterControlEx wasn't added to model that state will be restored to?");
            if (extra.Any())
                throw new SplitterException("Extra control. Maybe when model restoring to wasn't added in SplitterControlEx? Must be removed first.");

            splitterParamsEx.ApplyTo(this, id2Control);
        }
        
        /// <summary>
        /// Resets all controls.
        /// </summary>
        public void Reset()
        {
            Columns = 0;

            RootSplitContainer = null;
            SplitterControls.Clear();

            _mouseCapturedSplitter = null;
            HostedGhost = null;
        }

        public void DisplayPanel()
        {
            // Shows the virtual panel of the container that holds the control returned by
            // GetHostedGhostSenderControl.
            var containerWithHostControl = RootSplitContainer.FindContainerByControl(GetHostedGhostSenderControl());

            containerWithHostControl.ShowVirtualPanel();
        }

        public void HidePanel(Control control)
        {
            var containerWithHostControl = RootSplitContainer.FindContainerByControl(control);

            containerWithHostControl.HideVirtualPanel();
        }

        /// <summary>
        /// The list works as a queue, giving a breadth-first walk. Each container contributes
        /// Controls[0] of Panel1 and then of Panel2, and any panel that is itself a
        /// VirtualSplitContainerEx is queued after the current ones.
        /// </summary>
        public IEnumerable<Control> GetSplitterControlsOrdered()
        {
            var list = new List<Control>();
            var containers = new List<VirtualSplitContainerEx> {RootSplitContainer};
            
            while (containers.Count > 0)
            {
                var container = containers.First();
                containers.Remove(container);

                list.Add(container.Panel1.Controls[0]);
                list.Add(container.Panel2.Controls[0]);

                if (container.Panel1 is VirtualSplitContainerEx)
                    containers.Add(container.Panel1 as VirtualSplitContainerEx);

                if (container.Panel2 is VirtualSplitContainerEx)
                    containers.Add(container.Panel2 as VirtualSplitContainerEx);
            }

            return list;
        }

        /// <summary>
        /// Clears the ghost and any caption drag, then either captures the splitter under the
        /// cursor or, when none is hit, sets FocusOnSenderControl according to whether the click
        /// lies in the top 13-pixel strip.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (RootSplitContainer == null) return;

            var splitters = new List<SplitterElement>();
            RootSplitContainer.GetAllSplitters(splitters);

            // Clean ghost control
            if (RenderDragCaption == false)
            {
                CleanGhostControl();
            }
            else
            {
                // Clean ghost control, because we are renaming window
                if (HostedGhost != null)
                    CleanGhostControl();

                RenderDragCaption = false;
            }

            // Set focus on clicked panel
            var panel = splitters.FirstOrDefault(c => c.SplitterRectangle.Contains(e.Location));

            // No panel found that was clicked
            if (panel == null)
            {
                // Check if user clicked on drag panel
                FocusOnSenderControl = new Rectangle(0, 0, ClientSize.Width, 13).Contains(e.Location) || RenderDragCaption;
                Invalidate();

                return;
            }

            // Hitting a splitter always focuses the sender control; the control repaints only if
            // that changes the border colour.
            if (FocusOnSenderControl == false)
            {
                FocusOnSenderControl = true;
                Invalidate();
            }

            _mouseCapturedSplitter = panel;
        }

        /// <summary>
        /// Releases the captured splitter for any button. A right-button release inside the client
        /// rectangle also drops capture, then either raises ShowContextMenu or, during a caption
        /// drag, only ends the drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            var mouseLocation = new Point(e.X, e.Y);

            if (e.Button == MouseButtons.Right && ClientRectangle.Contains(mouseLocation))
            {
                // Disable captureing so tootip dialog can be opened
                Capture = false;

                // If Windows name was edited, no point of right click menu
                if (!RenderDragCaption)
                    ShowContextMenu?.Invoke(this, new PointEventArgs(mouseLocation));
                else
                {
                    RenderDragCaption = false;
                    Invalidate();
                }
            }

            _mouseCapturedSplitter = null;
        }

        /// <summary>
        /// Without a captured splitter it only manages the cursor. While dragging, the pointer is
        /// stored as a fraction of the size: e.X 150 on a 600-pixel-wide control gives 0.25.
        /// Positions at or beyond either edge leave the distance unchanged, so it stays strictly
        /// between 0 and 1.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (RootSplitContainer == null) return;

            var splitters = new List<SplitterElement>();
            RootSplitContainer.GetAllSplitters(splitters);

            if (MouseCapturedSplitter == null)
            {
                MouseCursorManageSplitter(e, splitters);
            }
            else
            {
                _splitterMoved = true;
                if (MouseCapturedSplitter.ParentContainer.Orientation == Orientation.Horizontal)
                {
                    Cursor = Cursors.HSplit;
                    if (e.X > 0 && e.X < Size.Width)
                        MouseCapturedSplitter.ParentContainer.SplitterDistance = (double) e.X/Size.Width;
                }
                else
                {
                    Cursor = Cursors.VSplit;
                    if (e.Y > 0 && e.Y < Size.Height)
                        MouseCapturedSplitter.ParentContainer.SplitterDistance = (double) e.Y/Size.Height;
                }
                // Ghost cleanup and the recalculation run on every drag step, even when the
                // position was rejected.
                CleanGhostControl();
                RootSplitContainer.RecalculatePanelDistance();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            CaptureNonMovedCursor();
        }

        /// <summary>
        /// Sets every hosted control outside containerByControl's own panels back to a regular
        /// font. On first use it saves the ghost's font as OldPanelUnderlinedFont, also clears an
        /// underline on a Panel2 control, and then copies the saved font to the parent container of
        /// the first hosted panel.
        /// </summary>
        private void ResetUnderlinedFonts(VirtualSplitContainerEx containerByControl)
        {
            var controlsInSplitter = GetAllControlsInSplitter().ToList();
            controlsInSplitter.RemoveAll(a => containerByControl.HostedPanels.Select(b => b.Control).Contains(a));

            foreach (var control in controlsInSplitter)
            {
                // Only the first control triggers the save, because the field is set afterwards.
                // With no other controls, nothing is saved in this loop.
                if (containerByControl.OldPanelUnderlinedFont == null)
                    containerByControl.OldPanelUnderlinedFont = HostedGhost.Font;

                control.Font = new Font(control.Font, FontStyle.Regular);
            }

            var panelIfHasOne = containerByControl.Panel2 as VirtualSplitterPanelEx;

            if (panelIfHasOne != null && panelIfHasOne.Control.Font.Underline)
            {
                // An underlined Panel2 control overwrites the saved font with the ghost's current
                // font.
                containerByControl.OldPanelUnderlinedFont = HostedGhost.Font;
                panelIfHasOne.Control.Font =
                        new Font(panelIfHasOne.Control.Font, FontStyle.Regular);
            }

            if (containerByControl.OldPanelUnderlinedFont != null)
                containerByControl.HostedPanels[0].ParentContainerEx.OldPanelUnderlinedFont
                        = containerByControl.OldPanelUnderlinedFont;
        }

        internal void UnderlineHostedGhost()
        {
            if (HostedGhost == null)
                return;

            var containerByControl = RootSplitContainer.FindContainerByControl(HostedGhost);

            // Restores the ghost's font from the parent container's saved copy, when there is one,
            // before anything else changes.
            if (containerByControl.HostedPanels[0].ParentContainerEx.OldPanelUnderlinedFont != null)
                HostedGhost.Font =
                        containerByControl.HostedPanels[0].ParentContainerEx.OldPanelUnderlinedFont;


            // This may save HostedGhost.Font, so it has to run before the underline is applied;
            // the saved copy is then the plain font that the restore step above uses next time.
            ResetUnderlinedFonts(containerByControl);

            HostedGhost.Font = new Font(HostedGhost.Font, FontStyle.Underline);
        }

        /// <summary>
        /// Underlines every hosted control, plus the control in Panel2 of the given container when
        /// that panel is a VirtualSplitterPanelEx.
        /// </summary>
        private void UnderlineControls(VirtualSplitContainerEx containerByControl)
        {
            var controlsInSplitter = GetAllControlsInSplitter();

            foreach (var control in controlsInSplitter)
                control.Font = new Font(control.Font, FontStyle.Underline);

            var panelIfHasOne = containerByControl.Panel2 as VirtualSplitterPanelEx;

            if (panelIfHasOne != null)
                panelIfHasOne.Control.Font
                        = new Font(panelIfHasOne.Control.Font, FontStyle.Underline);
        }

        /// <summary>
        /// Creates the cached pen lazily from DraggingPanelColor. A later colour change only shows
        /// once GetCaptionBrush has disposed the cache.
        /// </summary>
        private void EnsureDrawPen()
        {
            if (_drawPen != null)
                return;

            _drawPen = new Pen(DraggingPanelColor, 1);
        }

        /// <summary>
        /// While the sender control is focused, each call builds a new 2-pixel pen in the inverse
        /// colour. Otherwise it returns the cached pen set to width 2.
        /// </summary>
        internal Pen GetBorderPen()
        {
            if (FocusOnSenderControl)
                return new Pen(Color.FromArgb(255 - DraggingPanelColor.R, 255 - DraggingPanelColor.G, 255 - DraggingPanelColor.B), 2);

            EnsureDrawPen();

            _drawPen.Width = 2;

            return _drawPen;
        }

        /// <summary>
        /// Returns black while the sender control is focused. Otherwise it disposes the cached pen,
        /// so the next GetBorderPen recreates it, and returns a new brush in DraggingPanelColor.
        /// </summary>
        internal Brush GetCaptionBrush()
        {
            if (FocusOnSenderControl)
                return new SolidBrush(Color.Black);

            EnsureDrawPen();

            if (_drawPen != null)
            {
                _drawPen.Dispose();
                _drawPen = null;
            }

            return new SolidBrush(DraggingPanelColor);
        }

        /// <summary>
        /// The side whose type is exactly Panel, not a subclass, counts as free space and receives
        /// the control docked Fill; if Panel1 is not a plain Panel, Panel2 is used. With three
        /// hosted controls and a null index, the control goes in at index 3.
        /// </summary>
        private void PlaceControl(Control control, VirtualSplitContainerEx containerWithFreeRow, int? indexToAdd = null)
        {
            Control freeSpace;
            Control hostedControl;

            // Get free space and replace it with panel used to host control
            if (containerWithFreeRow.Panel1.GetType() == typeof (Panel))
            {
                freeSpace = containerWithFreeRow.Panel1;
                hostedControl = containerWithFreeRow.Panel2;
            }
            else
            {
                freeSpace = containerWithFreeRow.Panel2;
                hostedControl = containerWithFreeRow.Panel1;
            }

            // Add control to a control collection
            placeToAdd = indexToAdd ?? SplitterControls.Count;
            SplitterControls.Insert(placeToAdd, control);

            freeSpace.Controls.Add(control);
            control.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// With an empty list, Columns 3 gives 3 and Columns 0 gives 1. Otherwise setColumns is
        /// ignored and the largest GetControlsByOrientation(Vertical, true) over the list is
        /// returned.
        /// </summary>
        private static int GetMaximumColumns(int setColumns, IList<Control> list)
        {
            if (list.Count == 0)
            {
                if (setColumns != 0)
                    return setColumns;

                return 1;
            }

            return list.Max(c => c.GetControlsByOrientation(Orientation.Vertical, true));
        }

        /// <summary>
        /// If Panel2 is empty, it is disposed and replaced by the new container. Otherwise the
        /// occupied side is moved into the new container next to a fresh plain Panel, the exact
        /// type PlaceControl looks for. The fresh Panel goes first when Panel1 was free and second
        /// otherwise.
        /// </summary>
        private void SplitContainer(VirtualSplitContainerEx containerWithFreeRow,
            int? indexToAdd = null)
        {
            var oldPanel = containerWithFreeRow.Panel2;
            var newPanel = new Panel();
            var newSplitContainer = new VirtualSplitContainerEx(Reverse2OrientationConverter(containerWithFreeRow.Orientation),
                new SplitterPanelEx(), new SplitterPanelEx(), 0);

            // We want to copy control before it's deleted, because if we delete it before we add container to newPanel all of the controls inside newPanel 
            // will be deleted as well
            var panelToCopyTo = containerWithFreeRow;

            // Container with free row, but doesn't have enough space for additional control, so we need to split it into two
            if (oldPanel.Controls.Count == 0)
            {
                oldPanel.Dispose();
                containerWithFreeRow.Panel2 = newSplitContainer;

                placeToAdd = indexToAdd ?? SplitterControls.Count;
            }
            else if (IsPanelFreeSpace((SplitterPanelEx) containerWithFreeRow.Panel1))
            {
                panelToCopyTo = (VirtualSplitContainerEx) containerWithFreeRow.Panel2;
                newSplitContainer.Panel1 = newPanel;
                containerWithFreeRow.Panel2 = newSplitContainer;

                // If IndexToPlaceForAdding returns 2, this gives 2 when indexToAdd is 0 and 3
                // otherwise; the branch below gives 3 when indexToAdd is null and 2 otherwise.
                placeToAdd = IndexToPlaceForAdding(panelToCopyTo) + (indexToAdd == 0 ? 0 : 1);
            }
            else
            {
                panelToCopyTo = (VirtualSplitContainerEx) containerWithFreeRow.Panel1;
                newSplitContainer.Panel2 = newPanel;
                containerWithFreeRow.Panel1 = newSplitContainer;

                placeToAdd = IndexToPlaceForAdding(panelToCopyTo) + (indexToAdd == null ? 1 : 0);
            }

            // This is skipped in the empty-Panel2 case, where panelToCopyTo is still the container
            // itself.
            if (panelToCopyTo != containerWithFreeRow)
                ((SplitterPanelEx) panelToCopyTo.RemoveFromParent()).AddToParent(newSplitContainer);
        }

        /// <summary>
        /// Grows or shrinks the root to the requested column count. If the tree or the list differs
        /// from controls, it clears and re-places every control and rebuilds SplitterControls from
        /// the tree.
        /// </summary>
        private void AddControlsInColumns(int currentColumns, int columns, IList<Control> controls)
        {
            // We have less controls in row, than needed. Need to call this function several times
            if (columns > currentColumns + 1 && currentColumns != 0 && Columns != columns)
            {
                AddControls(columns - 1, new List<Control>());
                AddControlsInColumns(Columns, columns, controls);
                return;
            }

            if (columns != currentColumns || currentColumns == 0)
            {
                if (RootSplitContainer == null)
                {
                    // On first use a horizontal root is created with two empty SplitterPanelEx
                    // sides.
                    RootSplitContainer = new VirtualSplitContainerEx(Orientation.Horizontal, new SplitterPanelEx(),
                        new SplitterPanelEx());
                    Columns = 0;
                }

                RootSplitContainer.RemoveNullSplitContainerAndPromotePanel();

                if (columns > currentColumns)
                {
                    // A new SplitterPanelEx is attached to the root. The root is then split at the
                    // splitter whose Panel2 is that panel, and the result becomes the new root.
                    var splitterPanel = SplitterPanelEx.With<SplitterPanelEx>(c => c.AddToParent(RootSplitContainer));

                    // Split container to Panel1 and Panel2. Not a grid splitter, incremental
                    RootSplitContainer = RootSplitContainer.SplitIncrementalBy(
                        splitter => splitter.Panel2 == splitterPanel, Orientation.Horizontal);

                    RootSplitContainer.RecalculatePanelDistance();
                    Columns = columns;
                }
                else if (columns < currentColumns)
                {
                    // Shrinking calls JoinAllButLeftorTopChild on the root and lowers Columns to
                    // the requested count.
                    RootSplitContainer.JoinAllButLeftorTopChild();
                    var lastControl = SplitterControls.Count - 1;

                    placeToAdd = lastControl;

                    Columns = columns;
                }
            }

            // Besides layout, this also blocks CleanGhostControl until the ResumeLayout at the
            // end.
            SuspendLayout();

            // Add all the controls
            if (
                    // Since Control may be added in the same grid, simple check to see if we need recalculate grids
                    !controls.SequenceEqual(SplitterControls) ||

                    // Some controls were relocated/deleted/reordered, so we need to check again for controls
                    !RootSplitContainer.GetAllControlsInSplitter().SequenceEqual(SplitterControls))
            {
                var splitters = new List<SplitterElement>();
                RootSplitContainer.GetAllSplitters(splitters);

                var maxColumns = GetMaximumColumns(Columns, splitters.Select(c => c.ParentContainer).Cast<Control>().ToList());

                // Clear existing controls
                RootSplitContainer.ClearControls();

                // We need to add grid
                if (maxColumns < Columns)
                    SplitContainer(RootSplitContainer);

                // Clear controls list
                SplitterControls.Clear();

                // Each control after the first splits the root again when GetMinimumColumnCount is
                // below Columns. The control then goes into whatever FindFreeSpace returns,
                // appended at the current end of the list.
                for (var i = 0; i < controls.Count; i++)
                {
                    var control = controls[i];

                    // Column not free, need to add new column
                    if (RootSplitContainer.GetMinimumColumnCount() < Columns && i > 0)
                        SplitContainer(RootSplitContainer);

                    PlaceControl(control, RootSplitContainer.FindFreeSpace(), SplitterControls.Count);
                }

                RootSplitContainer.RecalculatePanelDistance();
                // SplitterControls ends up in the tree's own order, not necessarily the order
                // controls was passed in.
                var orderedControls = RootSplitContainer.GetAllControlsInSplitter().ToList();
                SplitterControls.Clear();
                SplitterControls.AddRange(orderedControls);
            }

            ResumeLayout();
        }

        /// <summary>
        /// Converts a child's mouse point into this control's space. A click at (5,5) in a child at
        /// (100,20), with this control at (0,0), becomes (105,25).
        /// </summary>
        private void ForwardMouseDown(object sender, MouseEventArgs e)
        {
            var senderControl = (Control) sender;
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + senderControl.Location.X - Location.X,
                e.Y + senderControl.Location.Y - Location.Y, e.Delta));
        }

        #region INPaletteProvider Members

        /// <summary>
        /// Applies a palette
        /// </summary>
        /// <param name="palette">The palette to apply</param>
        public virtual void ApplyPalette(NPalette palette)
        {
            // The argument is not used; applying a palette only requests a repaint.
            Invalidate();
        }

        /// <summary>
        /// Gets/sets the NPalette used to render the control.
        /// </summary>
        [Description("Gets/sets the NPalette used to render the control."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NPalette Palette
        {
            get { return _palette; }
            set
            {
                // Assigning the same instance does nothing; any other value is copied into the
                // existing palette with CopyFrom.
                if (_palette == value)
                    return;
                _palette.CopyFrom(value);
            }
        }

        /// <summary>
        /// Gets/sets a value which Palette value will be applied on a higher level Palette change.
        /// </summary>
        [DefaultValue(PaletteInheritance.All), Description("Gets/sets a value which Palette value will be applied on a higher level Palette change.")]
        public PaletteInheritance PaletteInheritance
        {
            get
            {
                return _palette.PaletteInheritanceState;
            }
            set
            {
                // Repaints only when the inheritance value actually changes.
                if (PaletteInheritance == value)
                    return;
                _palette.PaletteInheritanceState = value;
                Invalidate();
            }
        }

        #endregion
        /// <summary>
        /// Insert index into SplitterControls that PlaceControl sets and then uses.
        /// </summary>
        private int placeToAdd;
        /// <summary>
        /// When true, borders use the inverse of DraggingPanelColor and the caption is black.
        /// OnMouseDown sets it.
        /// </summary>
        private bool FocusOnSenderControl;
        /// <summary>
        /// True between SuspendLayout and ResumeLayout; while it is true, CleanGhostControl does
        /// nothing.
        /// </summary>
        private bool _disableCleanControls;
        private bool _splitterMoved;
        /// <summary>
        /// Pen created at width 1 by EnsureDrawPen, widened to 2 by GetBorderPen, and disposed and
        /// cleared by GetCaptionBrush.
        /// </summary>
        private Pen _drawPen;
        /// <summary>
        /// Ghost container that CleanGhostControl removes and UnderlineHostedGhost underlines;
        /// Reset only drops the reference.
        /// </summary>
        private VirtualSplitContainerEx HostedGhost;
        private DragState _dragState;
    }
}
