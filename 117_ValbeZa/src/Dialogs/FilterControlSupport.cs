using System.Drawing;
using ValbeZa.Plugins;

namespace Dialogs
{
	/// <summary>
	/// The core's language and theme as the add-column pop-up reads them: texts go through the plug-in API's
	/// translations (the English text where none is found), and the colours are the system's.
	/// </summary>
	internal static class FilterControlSupport
	{
		extension(ICore core)
		{
			public ILanguageManager Language => core.LanguageManager;

			public ControlTheme Theme => ControlTheme.System;
		}

		extension(ILanguageManager language)
		{
			public string Translate(string text) => LanguageManager.TranslateExt(text, text);
		}

		/// <summary>The colour's opposite on each channel.</summary>
		public static Color ContrastColor(this Color color)
		{
			return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
		}
	}

	internal sealed class ControlTheme
	{
		public static readonly ControlTheme System = new ControlTheme();

		public ControlColorScheme ColorScheme { get; } = new ControlColorScheme();
	}

	internal sealed class ControlColorScheme
	{
		public Color BackgroundControl => SystemColors.Control;
		public Color LabelForeground => SystemColors.ControlText;
		public Color TextBoxBackground => SystemColors.Window;
		public Color TextBoxForeground => SystemColors.WindowText;
	}
}
