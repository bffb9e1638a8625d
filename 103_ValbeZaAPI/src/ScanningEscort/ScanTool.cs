using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// Base class for every editor block. It implements ICustomTypeDescriptor so the block, not
    /// reflection over its type, decides which properties the grid shows.
    /// </summary>
    internal abstract class ScanTool : ICustomTypeDescriptor, ICloneable
    {
        /// <summary>
        /// The grid that shows this block. Subclasses read it through PropertyGrid.
        /// </summary>
        private ScanToolPropertyGrid propertyGrid;

        /// <summary>
        /// Hidden from the grid; it is the label of the block in the tree, not a setting.
        /// </summary>
        [Browsable(false)]
        public abstract string TreeNodeText { get; }

        /// <summary>
        /// Every block is created for one grid, and the grid is passed in from the start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ScanTool(ScanToolPropertyGrid propertyGrid)
        {
        }

        /// <summary>
        /// Hidden from the grid. Only subclasses may replace it.
        /// </summary>
        [Browsable(false)]
        public ScanToolPropertyGrid PropertyGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { }
        }

        /// <summary>
        /// Blocks are cloned when they are copied in the editor, so a clone must not share settings
        /// that can be edited.
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// These descriptor methods all return null here. A subclass that needs a real answer must
        /// override them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AttributeCollection GetAttributes()
        {
            return (AttributeCollection)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetClassName()
        {
            return (string)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetComponentName()
        {
            return (string)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual TypeConverter GetConverter()
        {
            return (TypeConverter)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EventDescriptor GetDefaultEvent()
        {
            return (EventDescriptor)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PropertyDescriptor GetDefaultProperty()
        {
            return (PropertyDescriptor)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object GetEditor(Type editorBaseType)
        {
            return (object)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EventDescriptorCollection GetEvents()
        {
            return (EventDescriptorCollection)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return (EventDescriptorCollection)null;
        }

        /// <summary>
        /// Returns null unless overridden. ScanToolIndicator overrides the filtered overload to
        /// build its own list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PropertyDescriptorCollection GetProperties()
        {
            return (PropertyDescriptorCollection)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return (PropertyDescriptorCollection)null;
        }

        /// <summary>
        /// Every property belongs to the block itself, so the grid writes edits straight to this
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object GetPropertyOwner(PropertyDescriptor pd)
        {
            return (object)this;
        }

        /// <summary>
        /// Called after a property in the grid changes. It does nothing here; subclasses override
        /// it to react to the new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ValueChanged(object changedObject, PropertyInfo property, object value)
        {
        }

        /// <summary>
        /// Null means the block has no popup view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ScanToolPopupView CreatePopupView(ICore core)
        {
            return (ScanToolPopupView)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetToolTip()
        {
            return (string)null;
        }

        /// <summary>
        /// Valid by default with a null message. When an override returns false it should set
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsValid(out string message)
        {
            message = (string)null;
            return true;
        }

        /// <summary>
        /// Turns the block into the token stored in the serialized scan expression.
        /// </summary>
        public abstract ScanLexem GetLexem();

        /// <summary>
        /// The reverse of GetLexem. It rebuilds an editor block for the given grid from a stored
        /// token.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScanTool FromLexem(ScanToolPropertyGrid propGrid, ScanLexem lexem)
        {
            return null;
        }

        /// <summary>
        /// Sets the bars-ago offset on any tool. A null value means no offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBarsAgo(ScanTool tool, int? barsAgo)
        {
        }

        /// <summary>
        /// Returns null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int? GetBarsAgo(ScanTool tool)
        {
            return null;
        }

        /// <summary>
        /// Builds the attribute set the grid uses for one property from the property and the
        /// default attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static Attribute[] GetAttributes(PropertyInfo property, Attribute[] defAttributes)
        {
            return null;
        }
    }
}
