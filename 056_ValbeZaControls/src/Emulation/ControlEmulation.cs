/*
 * Serves as the base for lightweight controls that live on a host Control instead of being Windows
 * controls themselves. Each instance stores its host in the read-only Parent field, which derived
 * classes such as ButtonEmulation attach their own handlers to. The protected constructor also
 * subscribes to the host's ParentChanged event, so reparenting the host calls Invalidate.
 * Position, size, visibility, text, image, alignment, tooltip, dock and tag are exposed as virtual
 * properties that derived classes can override. A single hidden NForm is shared by all emulations.
 * It is created on first request and kept in a static field.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Image = System.Drawing.Image;
using Font = System.Drawing.Font;
using Type = System.Type;

namespace ValbeZa.Controls.Emulation
{
    /// <summary>
    /// Abstract base class for emulation of native controls.
    /// </summary>
    public abstract partial class ControlEmulation : IDisposable
    {
        #region Members
        /// <summary>
        /// Static and shared by every emulation of every derived type. It stays null until
        /// GetBackgroundShadownParent first runs.
        /// </summary>
        private static NForm _backgroundShadowParent;

        private InteractiveState _state;
        private Point _location;
        private Size _size;
        private DockStyle _dock;
        private bool _enabled;
        private bool _visible;
        private string _text;
        private Image _image;
        private ContentAlignment _imageAlign;
        private ContentAlignment _textAlign;
        /// <summary>
        /// The constructor assigns this field once and it cannot be reassigned afterwards. Derived
        /// constructors subscribe to its events through it.
        /// </summary>
        protected readonly Control Parent;
        #endregion

        #region Events and Event Invocators

        public event EventHandler VisibleChanged;

        #endregion

        #region Properties
        public virtual Point Location
        {
            get { return _location; }
            set
            {
            }
        }

        public virtual int Left
        {
            get { return 0; }
            set { }
        }

        public virtual int Top
        {
            get { return 0; }
            set { }
        }

        public virtual int Right
        {
            get { return 0; }
        }

        public virtual int Bottom
        {
            get { return 0; }
        }

        public virtual Size Size
        {
            get { return _size; }
            set
            {
            }
        }

        public virtual int Height
        {
            get { return 0; }
            set { }
        }

        public virtual int Width
        {
            get { return 0; }
            set { }
        }

        public virtual bool Visible
        {
            get { return true; }
            set
            {
            }
        }

        public virtual bool Enabled
        {
            get { return true; }
            set
            {
            }
        }

        public virtual string Text
        {
            get { return null; }
            set
            {
            }
        }

        public virtual Image Image
        {
            get { return null; }
            set
            {
            }
        }

        public virtual ContentAlignment ImageAlign
        {
            get { return _imageAlign; }
            set
            {
            }
        }

        public virtual ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
            }
        }

        private string _tooltip = string.Empty;
        public virtual string Tooltip
        {
            get { return null; }
            set
            {
            }
        }


        public virtual DockStyle Dock
        {
            get { return _dock; }
            set
            {
            }
        }

        protected virtual InteractiveState State
        {
            get { return _state; }
            set
            {
            }
        }

        #endregion


        protected const int TooltipDuration = 5000;
        protected const int TooltipLocationDelta = 5;
        private object _tag;

        public object Tag
        {
            get { return null; }
            set
            {
            }
        }

        #region Methods

        /// <summary>
        /// The hidden form that the shadow controls, whose look the emulations paint, stand on; made once.
        /// </summary>
        public static NForm GetBackgroundShadownParent()
        {
            // On the first call the ?? creates the form with ShowInTaskbar set to false and stores
            // it. Every later call returns that same form.
            return _backgroundShadowParent ?? (_backgroundShadowParent = new NForm { ShowInTaskbar = false });
        }

        private void DefaultParentChanged(object sender, EventArgs e)
        {
            // Runs whenever the host control is moved to a different parent.
            Invalidate();
        }

        protected ControlEmulation(Control parent)
        {
            // Debug.Assert checks only in debug builds. In a release build a null parent passes
            // this line, and the subscription two lines down throws a NullReferenceException.
            Debug.Assert(parent != null);
            Parent = parent;
            // This subscription gives the host a reference to this emulation that lasts as long as
            // the handler stays attached.
            Parent.ParentChanged += DefaultParentChanged;
        }

        public void Dispose()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        private void OnVisibleChanged()
        {
        }

        protected Rectangle DispRect
        {
            get { return Rectangle.Empty; }
        }

        protected void Invalidate()
        {
        }

        protected Bitmap GetBitmap(Size size)
        {
            return null;
        }

        #endregion
    }
}
