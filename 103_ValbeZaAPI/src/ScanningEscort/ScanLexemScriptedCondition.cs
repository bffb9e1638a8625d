using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using System.Runtime.CompilerServices;

using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
	/// <summary>
	/// A token that wraps a scripted condition, with an optional bar offset and a series name.
	/// </summary>
	[Serializable]
	public sealed class ScanLexemScriptedCondition : ScanLexem
	{
        private ScriptedConditionBase _condition;

        private int? _barsAgo;

        private string _serie;

		/// <summary>
		/// Not written to XML. The condition is saved and restored only through XmlCondition, as a
		/// TAState element.
		/// </summary>
		[XmlIgnore]
		public ScriptedConditionBase Condition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ScriptedConditionBase);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				
			}
		}

		[XmlElement]
		public int? BarsAgo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(int?);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		/// <summary>
		/// A null Serie writes no attribute, and it stays unset on load.
		/// </summary>
		[XmlAttribute]
		public string Serie
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(string);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		[XmlElement]
		public TAState XmlCondition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(TAState);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object on load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemScriptedCondition()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemScriptedCondition(ScriptedConditionBase condition, int? barsAgo, string serie)
		{

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return default(object);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void Verify()
		{

		}
	}
}
