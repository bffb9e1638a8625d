namespace ValbeZa.API
{
	#region Using
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using ValbeZa.API;
	using ValbeZa.Plugins;
	#endregion

	/// <summary>
	/// Description of DefaultCachedCalculationUnits.
	/// </summary>
	internal sealed class DefaultCachedCalculationUnits : ICachedCalculationUnits, IDisposable
	{
		#region Private Variables
		private Dictionary<Type, List<IndicatorBase>> _indicatorContainer;
		private List<ScanBase> _conditionContainer;
		private List<ScriptedConditionBase> _scriptedConditionContainer;
		#endregion

		/// <summary>
		/// NoInlining keeps each member as its own call frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetCachedIndicator<T>(ValbeZa.Plugins.IDataSeries input) where T : IndicatorBase
		{
			// Always null, so every caller must build and initialize its own indicator; nothing
			// handed in earlier is ever returned.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetCachedIndicator<T>(ValbeZa.Plugins.IDataSeries input, Predicate<T> condition) where T : IndicatorBase
		{
			return null;
		}

		/// <summary>
		/// The initializer is never invoked here, so any setup it performs has to happen on the
		/// caller's newly built instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetCachedIndicator<T>(ValbeZa.Plugins.IDataSeries input, Predicate<T> condition,Action<T> initializer) where T : IndicatorBase
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScanBase GetCachedCondition(string conditionName, ValbeZa.Plugins.IDataSeries input)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptedConditionBase GetCachedScriptedCondition(string scName, ValbeZa.Plugins.IDataSeries input)
		{
			return null;
		}

		/// <summary>
		/// Adding has no effect: a later lookup for the same type and input still returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddIndicator2Cache(IndicatorBase indicator)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddCondition2Cache(ScanBase scan)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddScriptedCondition2Cache(ScriptedConditionBase condition)
		{
		}

		/// <summary>
		/// Holds no resources to release, so calling this repeatedly or never changes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCachedCalculationUnits()
		{
		}
	}
}
