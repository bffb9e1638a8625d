#region Using declarations

using System;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;

using ValbeZa.Helper;
using ValbeZa.TradingGui.Charting;
using ValbeZa.Plugins;
using DRASALIA;

using MColor = System.Drawing.Color;

// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable InconsistentNaming

#endregion

namespace ValbeZa.ChartManager.DrawingWorkspace
{
	/// <summary>
	/// One Fibonacci level as stored in the workspace: value, color, line width and visibility.
	/// </summary>
	[Serializable]
	public class FibonacciNumberWorkspaceItem
	{
		#region Properties
		/// <summary>
		/// Gets or sets whether or not the Fib line should be visible
		/// </summary>
		[DefaultValue(true)]
		[XmlAttribute]
		public bool IsVisible { get; set; }

		/// <summary>
		/// Gets Fibonacci number value.
		/// </summary>
		[XmlAttribute]
		public double Value { get; set; }

		/// <summary>
		/// Sets the Color of the Fibonacci Number
		/// </summary>
		[XmlAttribute]
		public string Color { get; set; }

		/// <summary>
		/// Gets the width of the line for Fib Line
		/// </summary>
		[XmlAttribute]
		public float LineWidth { get; set; }
		#endregion

		#region Construction
		/// <summary>
		/// An empty color is stored as "Black"; any other color is stored as an HTML color string.
		/// </summary>
		public FibonacciNumberWorkspaceItem(FibonacciNumber number)
		{
			Value = number.Value;
			LineWidth = number.LineWidth;
			Color = (number.Color == MColor.Empty ? "Black" : number.Color.ToHTMLColorString());
			IsVisible = number.IsVisible;
		}

		/// <summary>
		/// The parameterless constructor sets IsVisible to true to match DefaultValue(true), so a
		/// level read without the attribute is shown.
		/// </summary>
		public FibonacciNumberWorkspaceItem()
		{
			IsVisible = true;
		}
		#endregion
	}
}
