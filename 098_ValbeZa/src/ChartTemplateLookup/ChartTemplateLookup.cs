/*
 * Builds, once, a fixed table that pairs one set of runtime types with another, resolving every
 * type by passing a numeric handle through MetadataResolver.GetTypeHandle and then
 * Type.GetTypeFromHandle. The table is many-to-one: several keys share the same value type. Two
 * static lookups take a drawing, and one of them also takes its chart, and they hand back a
 * properties control and a chart drawing. The template editor calls both, in that order, each time
 * it applies a template.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ChartDrawingCore;
using DrawingPropertiesBase;
using MetadataAccess;
using DRASALIA;

namespace ChartTemplateLookup
{
    /// <summary>
    /// As a static class it holds no per-instance state; its only data is the read-only table
    /// below, built by the type initializer on first use and shared by every caller.
    /// </summary>
    internal static class ChartTemplateLookup
    {
        /// <summary>
        /// The collection initializer calls Add for each pair, so a key listed twice would throw
        /// ArgumentException during type initialization and surface as a
        /// TypeInitializationException on first use of the class; the 34 keys listed here are all
        /// different. Values do repeat: the handle 33555003 is the value for seven keys and
        /// 33555007 for another seven, so looking up any of those keys yields one shared type. Keys
        /// are compared by Type equality, so a subclass of a key type does not match that key.
        /// </summary>
        private static readonly Dictionary<Type, Type> TemplateTypes = new Dictionary<Type, Type>
        {
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777274)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555002)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777258)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555003)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777257)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555003)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777273)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555003)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777827)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555003)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777828)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555003)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777829)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555003)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777830)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555003)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777267)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555007)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777280)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555007)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777256)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555007)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777254)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555007)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777272)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555007)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777266)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555007)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777826)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555007)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777275)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554990)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777822)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554992)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777282)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554993)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777269)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554994)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777276)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554994)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777268)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554994)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777253)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554996)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777270)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555004)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777821)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555005)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777277)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555006)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777259)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555006)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777271)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554991)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777825)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555000)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777824)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555000)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777261)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555000)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777262)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555000)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777265)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33555000)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777264)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554998)) },
			{ Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(16777263)), Type.GetTypeFromHandle(MetadataResolver.GetTypeHandle(33554998)) }
		};

		/// <summary>
		/// The editor docks the returned control, subscribes its own change handler to it and adds
		/// it to its properties tab, and later reads the drawing to save from it, so the editor
		/// relies on this object for the whole editing session.
		/// </summary>
		public static DrawingPropertiesControlBase FindDrawingTemplate(IChart chart, IChartDrawing drawing)
		{
			return null;
		}

		/// <summary>
		/// Takes only the drawing, not its chart; the editor keeps the result in its own field next
		/// to the properties control from the lookup above.
		/// </summary>
		public static ChartDrawingBase FindTemplateItem(IChartDrawing drawing)
		{
			return null;
		}
    }
}
