/*
 * Base class for the blocks of a scan condition as they show in the tool tree and the property
 * grid. Each subclass turns itself into one or more lexems through GetLexem and GetComplexLexem,
 * and ToolString joins those lexems' texts. FromLexem goes the other way and builds a tool from a
 * saved lexem, passing the property grid down to nested operands. The ICustomTypeDescriptor
 * methods are what the property grid asks for, and subclasses override them to add or reroute
 * properties. BarsAgo is read and written by reflection, so it works on any subclass that declares
 * such a property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    internal abstract class ScanTool : ICustomTypeDescriptor, ICloneable
    {
        /// <summary>
        /// The grid that shows this tool. Clone and FromLexem hand it on to new tools, so a copy or
        /// a restored operand is edited in the same grid.
        /// </summary>
        private ScanToolPropertyGrid propertyGrid;

        [Browsable(false)]
        public abstract string TreeNodeText { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ScanTool()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ScanTool(ScanToolPropertyGrid propertyGrid)
        {
            this.propertyGrid = propertyGrid;
        }

        [Browsable(false)]
        public ScanToolPropertyGrid PropertyGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return propertyGrid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { propertyGrid = value; }
        }

        /// <summary>
        /// The tool this one stands under: the calculation whose operand it is, or the tool before it in the
        /// condition; null for none.
        /// </summary>
        [Browsable(false)]
        public ScanTool Uplink { get; set; }

        /// <summary>
        /// The tool's kind, which picks its editor in the advanced tools view.
        /// </summary>
        [Browsable(false)]
        public virtual ScanToolType Type
        {
            get { return ScanToolType.None; }
        }

        public abstract object Clone();

        /// <summary>
        /// These descriptor methods answer what TypeDescriptor reads from the tool's type. A subclass
        /// overrides them to change the answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AttributeCollection GetAttributes()
        {
            // Passing true keeps TypeDescriptor from asking this object's own
            // ICustomTypeDescriptor, so it reads the type's metadata instead of calling these
            // methods again without end. The sibling methods below pass true for the same reason.
            return TypeDescriptor.GetAttributes(this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// The tool's browsable properties. ScanToolIndicator overrides the filtered overload to
        /// build its own list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PropertyDescriptorCollection GetProperties()
        {
            // Goes through the filtered overload with an empty filter, so a subclass that
            // overrides only that overload changes both calls.
            return GetProperties(new Attribute[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(this, attributes, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object GetPropertyOwner(PropertyDescriptor pd)
        {
            // By default every descriptor is answered by the tool itself. ScanToolIndicator sends
            // its input and output descriptors to other objects.
            return (object)this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ValueChanged(object changedObject, PropertyInfo property, object value)
        {
        }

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsValid(out string message)
        {
            // With no checks of its own, every tool is valid and has no message. Subclasses such
            // as ScanToolIndicator add their own rules.
            message = (string)null;
            return true;
        }

        /// <summary>
        /// The shown overrides build a new lexem on each call, so a caller can set its text and
        /// SideTools without changing the tool.
        /// </summary>
        public abstract ScanLexem GetLexem();

        /// <summary>
        /// The tool as text: its parts' texts; setting it takes the parts the text names.
        /// </summary>
        [Browsable(false)]
        public string ToolString
        {
            // Each read builds fresh lexems, so the SideTools entries that GetComplexLexem adds
            // never pile up. For example, parts with the texts "A", "+" and "B" give "A + B".
            get { return string.Join(" ", GetComplexLexem().Select(l => l.StringRepresentation)); }
            set { SetToolFromString(value); }
        }

        /// <summary>
        /// The tool's parts, each lexem with its text: here the tool's one lexem.
        /// </summary>
        public virtual List<ScanLexem> GetComplexLexem()
        {
            var lexem = GetLexem();
            // The text is the tool's ToString, and the tool lists itself among the lexem's side
            // tools, so the lexem's text and its tool match.
            lexem.StringRepresentation = ToString();
            lexem.SideTools.Add(this);
            return new List<ScanLexem> { lexem };
        }

        /// <summary>
        /// Takes the parts the text names; false when it names none that fit (the tool stays as it was).
        /// </summary>
        public virtual bool SetToolFromString(string text)
        {
            // The base tool cannot parse. It accepts only the text it would give now, and changes
            // nothing either way, so a changed text returns false.
            return text == ToolString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScanTool FromLexem(ScanToolPropertyGrid propGrid, ScanLexem lexem)
        {
            // The cases for indicator, scripted condition and scan require their object to be
            // non-null; when it is null, the lexem falls through to the null result. The grid is
            // set on every tool built here.
            switch (lexem)
            {
                case ScanLexemSerie serie:
                    return new ScanToolSeries(serie.Instrument, serie.TimeFrame, serie.Type) { BarsAgo = serie.BarsAgo, PropertyGrid = propGrid };
                case ScanLexemValue value:
                    // The generic argument comes from the value's runtime type, and a null value
                    // gives ScanToolValue<double>. Because that type is only known at run time,
                    // Value is set by reflection.
                    var tool = (ScanTool)Activator.CreateInstance(typeof(ScanToolValue<>).MakeGenericType(value.GetValue()?.GetType() ?? typeof(double)));
                    tool.GetType().GetProperty("Value").SetValue(tool, value.GetValue());
                    tool.PropertyGrid = propGrid;
                    return tool;
                case ScanLexemIndicator indicator when indicator.Indicator != null:
                    var indicatorTool = new ScanToolIndicator(indicator.Indicator) { BarsAgo = indicator.BarsAgo, RoundToTickSize = indicator.RoundToTickSize, PropertyGrid = propGrid };
                    // Only the output whose property name equals the saved serie is marked in use.
                    // If none matches, all are off and GetLexem falls back to the first output.
                    indicatorTool.OutputValues.ForEach(o => o.InUse = o.Descriptor.Property.Name == indicator.Serie);
                    return indicatorTool;
                case ScanLexemScriptedCondition condition when condition.Condition != null:
                    var conditionTool = new ScanToolScriptedCondition(condition.Condition) { BarsAgo = condition.BarsAgo, PropertyGrid = propGrid };
                    // The same matching applies to the condition's series: only the series whose
                    // name equals the saved serie stays in use.
                    conditionTool.Series.ForEach(s => s.InUse = s.Name == condition.Serie);
                    return conditionTool;
                case ScanLexemScan scan when scan.Scan != null:
                    return new ScanToolScan(scan.Scan) { BarsAgo = scan.BarsAgo, PropertyGrid = propGrid };
                case ScanLexemSimpleCalculation simple:
                    // Both operands are rebuilt recursively with the same grid. An operand that no
                    // case takes becomes null.
                    return new ScanToolSimpleCalculation { LeftOperand = FromLexem(propGrid, simple.Left), Operation = simple.Operation, RightOperand = FromLexem(propGrid, simple.Right), RoundToTickSize = simple.RoundToTickSize, PropertyGrid = propGrid };
                case ScanLexemCalculation calculation:
                    return new ScanToolAdvCalculation(calculation.Lexems) { RoundToTickSize = calculation.RoundToTickSize, PropertyGrid = propGrid };
                case ScanLexemInstrumentList list:
                    list.Verify();
                    return new ScanToolInstrumentList(list.InstrumentsList) { PropertyGrid = propGrid };
            }
            // Any lexem that no case above takes has no tool.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBarsAgo(ScanTool tool, int? barsAgo)
        {
            // BarsAgo is looked up by name, so any tool that declares it works without a shared
            // interface. A tool whose property is missing or read-only is left as it is, with no
            // error.
            var property = tool.GetType().GetProperty("BarsAgo");
            if (property != null && property.CanWrite)
                property.SetValue(tool, barsAgo);
        }

        /// <summary>
        /// The tool's BarsAgo, or null when it has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int? GetBarsAgo(ScanTool tool)
        {
            // The result is null when the tool has no BarsAgo property or when its value is null.
            return (int?)tool.GetType().GetProperty("BarsAgo")?.GetValue(tool);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static Attribute[] GetAttributes(PropertyInfo property, Attribute[] defAttributes)
        {
            // The property's own attributes come first. A default is added only if no attribute of
            // its type is already there. For example, a property with DisplayName and defaults
            // DisplayName and Category give the property's DisplayName plus the default Category.
            var attributes = new List<Attribute>(property.GetCustomAttributes(true).OfType<Attribute>());
            attributes.AddRange(defAttributes.Where(a => attributes.All(b => b.GetType() != a.GetType())));
            return attributes.ToArray();
        }
    }
}
