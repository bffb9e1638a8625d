using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	/// <summary>
	/// Runs an inner indicator across several time frames. Each DataMapper copies the inner results
	/// for one instrument index back into this wrapper.
	/// </summary>
	public sealed class MtfIndicatorWrapper : IndicatorBase
	{
		#region Private variables
		private IndicatorBase indicator;

		/// <summary>
		/// One mapper per kind of inner output: constant values, lengths or series.
		/// </summary>
		private readonly List<DataMapper> dataMappers;
		#endregion

		#region Public Properties

		/// <summary>
		/// Hidden in the grid and excluded from automatic cloning, so any copy of the inner
		/// indicator has to be handled explicitly by Clone.
		/// </summary>
		[Browsable(false)]
		[Clonable(AllowAutoClone = false)]
		[Parameter]
		public IndicatorBase InnerIndicator
		{
			get { return null; }
			set { }
		}

		public override string DisplayName { get { return null; } }

		public override string Panel
		{
			get { return null; }
			set { }
		}
		#endregion

		#region OnBarsRequirements
		protected override void OnBarsRequirements()
		{

		}
		#endregion

		#region Validate calculation conditions
		protected override DataCombinerCalculationConditionsValidationResult ValidateCalculationConditionsCore()
		{
			return null;
		}
		#endregion

		#region Initializing

		protected override void OnInit()
		{
		}
		#endregion

		#region Clone

		private void CloneHandle()		{ }
		#endregion
		#region SetChart

		private void SetChartHandle()		{ }

		public override void SetChart(IChart originChart, int panel) { }
		#endregion
		#region OnCalculate

		private void OnCalculateHandle()		{ }

		protected override void OnCalculate() { }
		#endregion
		#region OnAlert

		protected override void OnAlert(IAlert alert) { }
		#endregion
		#region Chart Rendering

		public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max) { }
		#endregion

		#region Editor

		public override bool IsEditorAvailable => true;

		protected override void ShowEditorCore(IWin32Window parent) {	}
		#endregion

		#region Market Depth Level 1

		public override bool IsNeedMarketDepth => true;

		protected override void OnLevel1(Level1Args e)	{ }
		#endregion Market Depth Level 1

		#region Market Depth Level 2

		protected override void OnLevel2(Level2Args e)	{}
		#endregion Market Depth Level 2

		#region ToString
		public override string ToString() {	return null;}
		#endregion ToString

		public override object Clone() {return null; }

		public override void Dispose() { }

		/// <summary>
		/// Base for objects that move calculation results from the inner indicator to the wrapper
		/// for the instrument at instrumentIndex.
		/// </summary>
		private abstract class DataMapper
		{
			protected readonly MtfIndicatorWrapper wrapper;
			protected readonly int instrumentIndex;

			protected DataMapper(MtfIndicatorWrapper wrapper, int instrumentIndex)
			{
				this.wrapper = wrapper;
				this.instrumentIndex = instrumentIndex;
			}

			public abstract void ApplyCalculationResults();
		}

		private sealed class ConstantDataMapper : DataMapper
		{
			public ConstantDataMapper(MtfIndicatorWrapper wrapper, int instrumentIndex) : base(wrapper, instrumentIndex) { }

			public override void ApplyCalculationResults() { }
		}

		private sealed class LengthDataMapper : DataMapper
		{
			/// <summary>
			/// Last length applied, kept between calls to ApplyCalculationResults.
			/// </summary>
			private int lastLength;

			public LengthDataMapper(MtfIndicatorWrapper wrapper, int instrumentIndex) : base(wrapper, instrumentIndex) { }

			public override void ApplyCalculationResults() { }
		}

		private sealed class SeriesDataMapper : DataMapper
		{
			public SeriesDataMapper(MtfIndicatorWrapper wrapper, int instrumentIndex) : base(wrapper, instrumentIndex) { }

			public override void ApplyCalculationResults() { }

			/// <summary>
			/// Copies values, and through SetPaintColor the paint colours, from the series of one
			/// time frame into the wrapper's target series.
			/// </summary>
			private void SetValue(DataSeries frameSeries, DataSeries targetSeries) { }

			private void SetPaintColor(DataSeries frameSeries, DataSeries targetSeries) { }
		}
	}
	#region MultiValueColumnBase

	/// <summary>
	/// It is an ablity to addconstraint combobox in readonly grid to ValbeZa
	/// </summary>
	public abstract class MultiValueColumnBase : ColumnBase, IColumnMultiValueProvider
	{
		/// <summary>
		/// This must change to the values the combobox offers
		/// </summary>
		[Browsable(false)]
		public IEnumerable<object> Values => null;

		/// <summary>
		/// This must change to the displayed (selected) values
		/// </summary>
		[Browsable(false)]
		public object CurrentValue => null;

		/// <summary>
		/// implementation for IColumnMultiValueProvider
		/// </summary>
		public virtual bool AutoAdjustDropDownWidth => false;

		/// <summary>
		/// implementation for IColumnMultiValueProvider
		/// </summary>
		public void HandleSelectedValueChanged(object selectedValue)
		{
		}

		/// <returns>current value for current context</returns>
		protected virtual object GetCurrentValue()
		{
			return null;
		}
		/// <returns>values of combo box for current context </returns>
		protected virtual IEnumerable<object> GetValues()
		{
			return null;
		}
		
		protected virtual void OnSelectedValueChanged(object selectedValue)
		{
			
		}
	}
	#endregion MultiValueColumnBase

	#region OutputValueDescriptor

	/// <summary>
	/// Describes one output property of an indicator: its reflected property, its display text, and
	/// whether it is a series and whether it holds floating-point values.
	/// </summary>
	public class OutputValueDescriptor
	{
		readonly System.Reflection.PropertyInfo property_;
		readonly string displayName_;
		readonly string description_;
		readonly bool isSerie_;
		readonly bool isFloatPoint_;

		public OutputValueDescriptor(System.Reflection.PropertyInfo property, string displayName, string description, bool isSerie, bool isFloatPoint)
		{
			property_ = property;
			displayName_ = displayName;
			description_ = description;
			isSerie_ = isSerie;
			isFloatPoint_ = isFloatPoint;
		}

		public System.Reflection.PropertyInfo Property => property_;

		public string DisplayName => displayName_;

		public string Description => description_;

		public bool IsSerie => isSerie_;

		public bool IsFloatPoint => isFloatPoint_;

		public override string ToString()
		{
			return displayName_;
		}

		/// <summary>
		/// Two descriptors of one property are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as OutputValueDescriptor;
			return other != null && Equals(other.property_, property_);
		}

		public override int GetHashCode()
		{
			return property_ == null ? 0 : property_.GetHashCode();
		}


	}
	#endregion

	#region APIPropsDescriptorsHelper

	/// <summary>
	/// Provider for editors and tyoe converters 
	/// </summary>
	public static class APIPropsDescriptorsHelper
	{
		/// <summary>
		/// The overloads without a name accept any matching instance. The ones with
		/// suspectedPropName also require the exact type and, during the parent walk, the property
		/// name.
		/// </summary>
		public static ApiDataCombineBase GetInstanceFromContext(ITypeDescriptorContext context)
		{
			return GetInstanceFromContextImpl<ApiDataCombineBase>(context, null);
		}

		public static ApiDataCombineBase GetInstanceFromContext(ITypeDescriptorContext context, string suspectedPropName)
		{
			return GetInstanceFromContextImpl<ApiDataCombineBase>(context, suspectedPropName);
		}

		public static T GetInstanceFromContext<T>(ITypeDescriptorContext context)
			where T : ApiDataCombineBase
		{
			return GetInstanceFromContextImpl<T>(context, null);
		}

		public static T GetInstanceFromContext<T>(ITypeDescriptorContext context, string suspectedPropName)
			where T : ApiDataCombineBase
		{
			return GetInstanceFromContextImpl<T>(context, suspectedPropName);
		}


		/// <summary>
		/// Resolves the ApiDataCombineBase-derived object that owns the property being edited,
		/// walking up the property-grid item chain from the given context. Returns null when
		/// nothing matches or when the walk meets an instance it has already visited.
		/// </summary>
		private static TInstance GetInstanceFromContextImpl<TInstance>(object context, string suspectedPropName)
			where TInstance : ApiDataCombineBase
		{
			// Direct cast: a non-null context that does not implement ITypeDescriptorContext
			// throws InvalidCastException. The public overloads always pass an
			// ITypeDescriptorContext, and a null context fails at ctx.Instance.
			var ctx = (ITypeDescriptorContext) context;
			int pi;
			var stack = new List<object>();
			object instance_ = ctx.Instance;
			// A multi-selection arrives as an object array whose last element is an int index into
			// the same array, so the instance used is arr[idx]. Example: { a, b, 1 } resolves to
			// b. A last element that is not an int throws InvalidCastException.
			if (instance_ is object[])
			{
				var arr = (object[]) instance_;
				var idx = (int) arr[arr.Length - 1];
				instance_ = arr[idx];
			}
			// When suspectedPropName is null, any instance assignable to TInstance is accepted at
			// once. With a name given, only an exact type match returns here; a subclass falls
			// through to the parent walk.
			if (instance_ is TInstance &&
			    // check if context data type is compatible with suspected TData
			    (suspectedPropName == null || instance_.GetType() == typeof(TInstance)))
				return (TInstance) instance_;

			stack.Add(instance_);
			while (ctx != null)
			{
				var pd = ctx.PropertyDescriptor;
				// Only properties marked with ParameterAttribute count, and when a name is
				// expected it must equal pd.Name. With a name the type test is exact (GetType() ==
				// typeof(TInstance)); without one any instance assignable to TInstance is accepted.
				if (pd != null && pd.Attributes[typeof(ParameterAttribute)] is ParameterAttribute &&
				    // we are interested in parameter data only
				    (suspectedPropName == null || pd.Name == suspectedPropName)
				    // check property name if it match to expectation
				    && instance_ is TInstance
				    && (suspectedPropName == null || instance_.GetType() == typeof(TInstance)))
					// check if context data type is compatible with TData
					return (TInstance) instance_;

				// Moves to the parent grid item. A context that is not a GridItem, or a parent
				// that is not an ITypeDescriptorContext, gives null and ends the loop with a null
				// result.
				ctx = (ctx as GridItem)?.Parent as ITypeDescriptorContext;
				if (ctx != null)
				{
					// Every visited instance is kept in stack. Seeing the same instance again
					// means the grid chain loops back on itself, and the search stops with null so
					// it cannot run forever.
					pi = stack.IndexOf(ctx.Instance);
					if (pi != -1)
					{
						// this means circle, we could but not will investigate it
						return null;
					}
					// The parent's instance becomes the candidate checked on the next pass,
					// together with that parent's PropertyDescriptor.
					stack.Add(ctx.Instance);
					instance_ = ctx.Instance;
				}
			}
			return null;
		}


		public static ICore GetCoreFromContext(ITypeDescriptorContext context)
		{
			return null;
		}
	}
	#endregion

	#region SoundsListConverter

	/// <summary>
	/// <para>Provides an easy READ-ONLY I/O-converter to display a list of installed sounds in type converter editors.</para>
	/// I/O-Converter for letting the user select a local pc sound from a drop down. If Windows Sounds are available 
	/// they are shown in the drop down together with two buttons to browse for a sound file and test the sound file.
	/// <example>Example of a simple converter class derived from this class:
	/// <code>
	/// public class MySoundsListConverter : SoundsListConverter
	/// {
	///   public MySoundsListConverter()
	///   {
	///     ContainsEmptyItem = true;  // show an empty item
	///   }
	/// }
	/// </code>
	/// </example>
	/// </summary>
	/// <date>26-Sep-07</date>
	public class SoundsListConverter : StringConverter
	{
		/// <summary>
		/// Starts true, so the drop-down is read-only by default.
		/// </summary>
		bool readonly_ = true;

		/// <summary>
		/// <para>Gets or sets a value indicating whether this list contains an empty item, which is marked by an emtpy string ("").</para>
		/// The default value is true.
		/// </summary>
		public bool ContainsEmptyItem
		{
			get => true;
			set { }
		}

		/// <summary>
		/// Determine if the object supports standard/default values.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Determine if the dropdown is exclusive/editable or not. We are setting it to be exclusive.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// With true, the grid allows only the listed sounds and rejects typed text.
			return true;
		}

		/// <summary>
		/// Return the set of standard/default values to make available. Used along with the above two methods.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return null;
		}
	}
	#endregion SoundsListConverter

	#region InputPriceTypeSimplyConverter

	/// <summary>
	/// for internal using only
	/// </summary>
	public class InputPriceTypeSimplyConverter : TypeConverter
	{
		/// <summary>
		/// Accepts any source type because the editing control is built by this code itself rather
		/// than left to the grid.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// we will create control outselves so...
			return true;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// The picked (or typed) name, e.g. "Median", gives its price type.
			return value is string ? Enum.Parse(typeof(PriceType), ((string)value).Trim(), true) : base.ConvertFrom(context, culture, value);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The price series a unit can calculate on (no Volume, and no Custom: nothing picks a custom input).
			return new StandardValuesCollection(new[] { PriceType.Open, PriceType.High, PriceType.Low, PriceType.Close, PriceType.Median, PriceType.Typical, PriceType.Weighted });
		}
	}
	#endregion InputPriceTypeSimplyConverter

	#region InputPriceTypeGuiConverter

	public class InputPriceTypeGuiConverter : InputPriceTypeSimplyConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// we will create control outselves so...
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// The row shows the set price type's name.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	#endregion InputPriceTypeGuiConverter

	#region InputPriceTypeGuiEditor

	/// <summary>
	/// Represents property editor for ApiDataCombineBase.InputPriceType property in attribute driven property 
	/// grids. It provides access to ValbeZa.API helper functions.
	/// </summary>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
	public class InputPriceTypeGuiEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Gets context from generic context object.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected virtual ApiDataCombineBase GetInstanceFromContext(ITypeDescriptorContext context)
		{
			return context?.Instance as ApiDataCombineBase;
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal style makes the grid show a "..." button that opens a dialog, not an inline
			// drop-down.
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			var service = provider?.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
			if (service == null)
				return value;
			// The price types drop down under the row; the one clicked is the new value.
			var converter = new InputPriceTypeGuiConverter();
			using (var list = new ListBox { BorderStyle = BorderStyle.None, IntegralHeight = false, Height = 7 * 16 })
			{
				foreach (var priceType in converter.GetStandardValues(context))
					list.Items.Add(converter.ConvertToString(priceType));
				list.SelectedItem = converter.ConvertToString(value);
				list.Click += (s, e) => service.CloseDropDown();
				service.DropDownControl(list);
				return list.SelectedItem == null ? value : EditValue(context, GetInstanceFromContext(context), converter.ConvertFrom((string)list.SelectedItem));
			}
		}

		/// <summary>
		/// Takes an already resolved instance, so derived editors can provide their own
		/// GetInstanceFromContext.
		/// </summary>
		protected object EditValue(ITypeDescriptorContext context, ApiDataCombineBase instance, object value)
		{
			// A price type other than Custom needs no custom input, so the picked value is the result.
			return value;
		}
	}
	#endregion InputPriceTypeGuiEditor

	#region TimeFrameConverterWithStandartValues

	public class TimeFrameConverterWithStandartValues : ValbeZa.Plugins.TimeFrames.TimeFrameConverter
	{
	}
	#endregion

	#region NullableInt32Converter

	/// <summary>
	/// Converts between text and int? for property grids.
	/// </summary>
	public class NullableInt32Converter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			return null;
		}
		public override object ConvertTo(
			ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			return null;
		}
	}
	#endregion NullableInt32Converter

	#region InstrumentConverter
	
	public class InstrumentConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// we will create control outselves so...
			return true;
		}

		/// <summary>
		/// Fixing the ReadOnly issue
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// we will create control outselves so...
			return true;
		}

		/// <summary>
		/// The instrument of the symbol typed in the grid, from the program's instruments; null for none.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			var symbol = (value as string)?.Trim();
			if (string.IsNullOrEmpty(symbol))
				return null;
			return CoreInstanse.Current?.InstrumentManager?.GetInstrument(symbol);
		}

		/// <summary>
		/// An instrument stands in the grid as its symbol.
		/// </summary>
		public override object ConvertTo(
			ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return (value as IInstrument)?.Symbol ?? string.Empty;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	#endregion InstrumentConverter

	#region InstrumentsListConverter


	/// <summary>
	/// <para>Provides an easy READ-ONLY I/O-converter to display a list of containers in type converter editors.
	/// A container may be a subscribtion list, an index component list, a ranking list or a peer instrument list.</para>
	/// 
	/// <example>Example of a simple converter class derived from this class:
	/// <code>
	/// public class MyInstrumentsListConverter : InstrumentsListConverter
	/// {
	///   public MyInstrumentsListConverter()
	///   {
	///     ContainsEmptyItem = true;  // show an empty item
	///   }
	/// }
	/// </code>
	/// </example>
	/// </summary>
	/// <date>08-Nov-07</date>
	public class InstrumentsListConverter : TypeConverter
	{
		/// <summary>
		/// Starts true, so the list cannot be edited by default.
		/// </summary>
		bool readonly_ = true;

		/// <summary>
		/// <para>Gets or sets a value indicating whether this list contains an empty item, which is marked by an emtpy string ("").</para>
		/// The default value is true.
		/// </summary>
		public bool ContainsEmptyItem
		{
			get => true;
			set { }
		}

		/// <summary>
		/// Determine if the object supports standard/default values.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Determine if the dropdown is exclusive/editable or not. We are setting it to be exclusive.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive, so only the listed containers can be chosen.
			return true;
		}

		/// <summary>
		/// Return the set of standard/default values to make available. Used along with the above two methods.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return null;
		}

	}
	#endregion InstrumentsListConverter

	#region InstrumentTypeGuiEditor


	/// <summary>
	/// Represents property editor for InstrumentType property in attribute driven property grids. 
	/// It provides access to ValbeZa.API helper functions.
	/// </summary>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
	public class InstrumentTypeGuiEditor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal: the instrument type is edited in a dialog opened from the grid's "..."
			// button.
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// The instrument chosen in the instrument manager's selection dialog; a cancelled dialog keeps the value.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			return CoreInstanse.Current?.InstrumentManager?.SelectInstrument() ?? value;
		}
	}
	#endregion InstrumentTypeGuiEditor
}
