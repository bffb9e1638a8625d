/*
 * Groups a strategy's parameters with an instrument include or exclude list and XML serialization
 * settings. Lookups by name, or by strategy and name, take the first match. Values read back are
 * typed by trying int, then double, then bool, then string. Clone serializes the whole object,
 * then replaces the list with per-parameter clones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	public class StrategyParams : ICloneable<StrategyParams>, ICloneable
	{
		#region Properties

		[XmlAttribute]
		public string StrategyName { get; set; }

		[XmlAttribute]
		public bool IsToExcludeInstruments { get; set; } = true;

		[XmlAttribute]
		public string RelevantInstruments { get; set; }

		[XmlArray]
		public List<StrategyParameter> Parameters { get; set; }

		[XmlIgnore]
		public bool IsValid => Parameters != null && Parameters.Count > 0;

		#endregion

		#region Constructor

		public StrategyParams()
		{
			Parameters = new List<StrategyParameter>();
		}

		#endregion

		#region Methods

		public bool CheckInstrumentAuthorization(string instrumentName)
		{
			// The name gets an "S:" prefix unless it already starts with one in any case, so "abc"
			// becomes "S:abc"; the check is a substring test, so "S:ab" also matches a list
			// holding "S:abc", and a null name throws.
			var normalized = !instrumentName.ToUpper().StartsWith("S:")
				? "S:" + instrumentName
				: instrumentName;

			// With RelevantInstruments null, nothing is excluded, so every instrument is authorized
			// in exclude mode and none in include mode.
			if (IsToExcludeInstruments)
				return RelevantInstruments == null || !RelevantInstruments.Contains(normalized);

			return RelevantInstruments != null && RelevantInstruments.Contains(normalized);
		}




		public void Add(StrategyParameter strategyParameter)
		{
			if (Parameters == null)
				Parameters = new List<StrategyParameter>();

			Parameters.Add(strategyParameter);
		}

		public void RemoveParam(string name)
		{
			// Only the first parameter with that name is removed, whatever its strategy.
			var param = Parameters?.Find(p => p.Name == name);
			if (param != null)
				Parameters.Remove(param);
		}

		public StrategyParameter GetParam(string name)
		{
			return Parameters?.Find(p => p.Name == name);
		}

		public StrategyParameter GetParam(int index)
		{
			if (Parameters == null || index < 0 || index >= Parameters.Count)
				return null;

			return Parameters[index];
		}

		public void SetParameterValue(string strategy, string name, object value)
		{
			if (Parameters == null) return;

			var parameter =
				Parameters.Find(p => p.Strategy == strategy && p.Name == name);

			parameter?.SetValue(value);
		}

		public object GetParameterValue(string strategy, string name)
		{
			if (Parameters == null) return null;

			foreach (var p in Parameters)
			{
				// Parsing uses the current culture: "3" returns int 3, "3.5" a double, "true" a
				// bool, and an empty or null value falls through to return the stored string.
				if (p.Strategy == strategy && p.Name == name)
				{
					// Versuch: int?
					if (int.TryParse(p.Value, out var iv))
						return iv;

					// Versuch: double?
					if (double.TryParse(p.Value, out var dv))
						return dv;

					// Fallback: Boolean?
					if (bool.TryParse(p.Value, out var bv))
						return bv;

					// Fallback: String
					return p.Value;
				}
			}

			return null;
		}

		public int Count()
		{
			return Parameters?.Count ?? 0;
		}

		#endregion

		#region ICloneable<StrategyParams>

		public StrategyParams Clone()
		{
			using (var ms = new MemoryStream())
			{
				var serializer =
					new XmlSerializer(typeof(StrategyParams));

				serializer.Serialize(ms, this);
				ms.Position = 0;

				var clone = (StrategyParams)serializer.Deserialize(ms);

				// Each parameter is cloned by its own XML round trip, giving a fresh list of fresh
				// objects.
				if (Parameters != null)
				{
					clone.Parameters =
						Parameters.ConvertAll(p => p.Clone());
				}

				return clone;
			}
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion
	}
}
