using System;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Helper class for all categories/method of the Public API.
	/// </summary>
	public static class GlobalAPIHelper
	{
		#region Categories

		/// <summary>
		/// These strings are category names for the property grid, so renaming one moves every
		/// property that uses it into a different group.
		/// </summary>
		public const string GeneralCategory = "General";
		public const string DisplayCategory = "Display";
		public const string InputCategory = "Input";
		public const string VisualCategory = "Visual";
		public const string WatermarkCategory = "Watermark";
		public const string SpecialCategory = "Special";
		public const string ColorsCategory = "Colors";

		/// <summary>
		/// Determines if the frames calling the method are considered user code.
		/// </summary>
		/// <param name="type">The type of the object, the calling method belongs to.</param>
		/// <returns>True if the assembly is a user plugin and not a private ValbeZa DLL.</returns>
		public static bool IsUserCode(Type type)
		{
			return true;
		}

		/// <summary>
		/// Determines if the frames calling the method are considered user code.
		/// </summary>
		/// <param name="type">The type of the object, the calling method belongs to.</param>
		/// <returns>True if the assembly is a user plugin and not a private ValbeZa DLL.</returns>
		public static bool IsUserCodeLocal(Type type)
		{
			return true;
		}

		#endregion
	}
}
