/*
 * Caches calculation units so that repeated requests for the same indicator, scan or scripted
 * condition over the same input series reuse one object. Indicators are grouped in a dictionary by
 * exact type and matched by reference to their input series plus an optional predicate. Scans and
 * scripted conditions sit in flat lists matched by name and input. GetCachedIndicator creates and
 * stores a missing indicator, and updates whichever one it returns. Dispose tears down the
 * indicators and empties all three stores.
 */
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
		/// <summary>
		/// Keyed by exact runtime type, so an indicator of a subclass of T is stored under its own
		/// type and is not found by a lookup for T.
		/// </summary>
		private Dictionary<Type, List<IndicatorBase>> _indicatorContainer;
		private List<ScanBase> _conditionContainer;
		private List<ScriptedConditionBase> _scriptedConditionContainer;
		private readonly ApiDataCombineBase _owner;
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetCachedIndicator<T>(ValbeZa.Plugins.IDataSeries input) where T : IndicatorBase
		{
			return GetCachedIndicator<T>(input, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetCachedIndicator<T>(ValbeZa.Plugins.IDataSeries input, Predicate<T> condition) where T : IndicatorBase
		{
			return GetCachedIndicator<T>(input, condition, null);
		}

		/// <summary>
		/// Returns the cached indicator of type T over the input that fits the condition; else
		/// creates one, sets its parameters through the initializer, sets it up over the owner's
		/// bars and caches it. Either way the indicator is calculated up to the owner's bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetCachedIndicator<T>(ValbeZa.Plugins.IDataSeries input, Predicate<T> condition,Action<T> initializer) where T : IndicatorBase
		{
			List<IndicatorBase> indicators;
			if (!_indicatorContainer.TryGetValue(typeof(T), out indicators))
			{
				indicators = new List<IndicatorBase>();
				_indicatorContainer.Add(typeof(T), indicators);
			}
			T indicator = null;
			foreach (IndicatorBase cached in indicators)
			{
				T candidate = (T)cached;
				// The input is matched by object identity, not by contents. Calls with series s,
				// then s, then s2 create one indicator, reuse it, then create a second, leaving
				// two in the list. The first match wins.
				if (ReferenceEquals(candidate.InSeries, input) && (condition == null || condition(candidate)))
				{
					indicator = candidate;
					break;
				}
			}
			if (indicator == null)
			{
				indicator = Activator.CreateInstance<T>();
				// The initializer runs before the input is set and before InitializeChild, so its
				// settings are already in place when the owner sets the indicator up.
				if (initializer != null)
					initializer(indicator);
				indicator.InSeries = input;
				_owner.InitializeChild(indicator);
				indicators.Add(indicator);
			}
			// This also runs for reused indicators, so a cache hit is brought up to date before it
			// is returned.
			indicator.Update();
			return indicator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScanBase GetCachedCondition(string conditionName, ValbeZa.Plugins.IDataSeries input)
		{
			// Returns null when nothing matches; the name and the input must both match.
			return _conditionContainer.Find(c => c.Name == conditionName && ReferenceEquals(c.InSeries, input));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptedConditionBase GetCachedScriptedCondition(string scName, ValbeZa.Plugins.IDataSeries input)
		{
			return _scriptedConditionContainer.Find(c => c.Name == scName && ReferenceEquals(c.InSeries, input));
		}

		/// <summary>
		/// A later lookup for the same type and input returns the added unit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddIndicator2Cache(IndicatorBase indicator)
		{
			List<IndicatorBase> indicators;
			if (!_indicatorContainer.TryGetValue(indicator.GetType(), out indicators))
			{
				indicators = new List<IndicatorBase>();
				_indicatorContainer.Add(indicator.GetType(), indicators);
			}
			// There is no duplicate check, so adding the same indicator twice stores it twice.
			indicators.Add(indicator);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddCondition2Cache(ScanBase scan)
		{
			_conditionContainer.Add(scan);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddScriptedCondition2Cache(ScriptedConditionBase condition)
		{
			_scriptedConditionContainer.Add(condition);
		}

		/// <summary>
		/// Disposes the cached units and empties the cache.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Only indicators are disposed; scans and scripted conditions are just removed from
			// their lists.
			foreach (List<IndicatorBase> indicators in _indicatorContainer.Values)
				indicators.ForEach(i => i.Dispose());
			_indicatorContainer.Clear();
			_conditionContainer.Clear();
			_scriptedConditionContainer.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCachedCalculationUnits(ApiDataCombineBase owner)
		{
			_owner = owner;
			_indicatorContainer = new Dictionary<Type, List<IndicatorBase>>();
			_conditionContainer = new List<ScanBase>();
			_scriptedConditionContainer = new List<ScriptedConditionBase>();
		}
	}
}
