/*
 * Holds one candle template per bar periodicity, keyed by the name of each
 * DatafeedHistoryPeriodicity value, and exposes the set as an array for XML. Lists from the
 * constructor or the Templates setter go through LoadTemplates, which clears the map and keeps
 * only entries whose Name matches a periodicity name. AddMissingTemplates can then fill the
 * remaining periodicities with blank templates. Clone copies each template through its own Clone,
 * and the three Set methods push one style value onto every stored template.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValbeZa.ChartManager
{
	[Serializable]
	public sealed class CandleTemplates : ICloneable
	{
		private readonly Dictionary<string, CandleTemplate> _templates = new Dictionary<string, CandleTemplate>();

		/// <summary>
		/// Returns null for a null key or for a periodicity that has no stored template, rather
		/// than throwing.
		/// </summary>
		public CandleTemplate this[string barType]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				CandleTemplate template;
				return (barType != null && _templates.TryGetValue(barType, out template)) ? template : null;
			}
		}

		[XmlArray]
		public CandleTemplate[] Templates
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Each read builds a new array from the dictionary values, so resizing or
				// replacing array slots does not change the map, though the elements are the same
				// template objects.
				return TemplateCollection.ToArray();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning replaces the whole content; a null value leaves the map empty.
				LoadTemplates(value);
			}
		}

		private IEnumerable<string> CacheKeys
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The key set is fixed by the enum's members, and each key is the member's
				// ToString name.
				foreach (DatafeedHistoryPeriodicity barPeriodType in Enum.GetValues(typeof(DatafeedHistoryPeriodicity)))
				{
					yield return barPeriodType.ToString();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CandleTemplates()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CandleTemplates(IList<CandleTemplate> templates)
		{
			LoadTemplates(templates);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadTemplates(IList<CandleTemplate> templates)
		{
			// Clearing first makes loading a full replace rather than a merge with earlier
			// content.
			_templates.Clear();
			if (templates == null)
			{
				return;
			}
			foreach (string barType in CacheKeys)
			{
				string templateName = barType;
				// Only templates whose Name matches a DatafeedHistoryPeriodicity name are kept; null entries
				// and unknown names are dropped.
				AddTemplate(templateName, templates.Where((CandleTemplate item) => item != null && item.Name == templateName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddTemplate(string barType, IEnumerable<CandleTemplate> templates)
		{
			if (string.IsNullOrEmpty(barType) || templates == null)
			{
				return;
			}
			// When several entries share a name, each overwrites the previous one, so the last
			// match wins; two "Minute" entries leave the second one stored.
			foreach (CandleTemplate item in templates)
			{
				_templates[barType] = item;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddMissingTemplates()
		{
			foreach (string item in CacheKeys)
			{
				if (!_templates.ContainsKey(item))
				{
					// The new template carries only its Name; keys that already exist keep their
					// current template.
					_templates.Add(item, new CandleTemplate { Name = item });
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			CandleTemplates candleTemplates = new CandleTemplates();
			foreach (KeyValuePair<string, CandleTemplate> item in _templates)
			{
				// Each template is cloned, so edits to the copy's templates do not reach this
				// instance.
				candleTemplates._templates.Add(item.Key, item.Value.Clone() as CandleTemplate);
			}
			return candleTemplates;
		}

		private IEnumerable<CandleTemplate> TemplateCollection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				foreach (CandleTemplate template in _templates.Values)
				{
					yield return template;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCandlesUpTickColor(Color color)
		{
			// Works on a snapshot from Templates; with an empty map nothing changes.
			CandleTemplate[] templates = Templates;
			foreach (CandleTemplate candleTemplate in templates)
			{
				candleTemplate.UpTickColor = color;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCandlesDownTickColor(Color color)
		{
			CandleTemplate[] templates = Templates;
			foreach (CandleTemplate candleTemplate in templates)
			{
				candleTemplate.DownTickColor = color;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCandlesBar3DStyle(bool is3D)
		{
			CandleTemplate[] templates = Templates;
			foreach (CandleTemplate candleTemplate in templates)
			{
				candleTemplate.Bar3DStyle = is3D;
			}
		}
	}
}
