// Stand-in for the Nevron UI toolkit (not served by any package registry): skins. A skin is a set of
// named palettes, each holding named brushes, read from plain text, one brush a line:
// "Palette.Brush = background1, foreground1, background2" (HTML colours; "Name = ..." names the skin).
// Setting a skin hands the default brush of its "Gui" palette to the program-wide palette.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Nevron.UI.WinForm.Controls
{
	public class NSkinBrush
	{
		public Color BackgroundColor1 { get; set; } = SystemColors.Control;
		public Color ForegroundColor1 { get; set; } = SystemColors.ControlText;
		public Color BackgroundColor2 { get; set; } = SystemColors.Control;
	}

	public class NSkinBrushCollection
	{
		private readonly Dictionary<string, NSkinBrush> _brushes = new Dictionary<string, NSkinBrush>();
		private readonly NPalette _palette;

		public NSkinBrushCollection(NPalette palette)
		{
			this._palette = palette;
		}

		public NSkinBrush this[string name]
		{
			get { return this._brushes[name]; }
			set { this._brushes[name] = value; }
		}

		public bool Contains(string name)
		{
			return this._brushes.ContainsKey(name);
		}

		/// <summary>The brush named "Default", or one in the palette's own colours when there is none.</summary>
		public NSkinBrush GetDefault()
		{
			NSkinBrush brush;
			if (this._brushes.TryGetValue("Default", out brush))
				return brush;
			return new NSkinBrush { BackgroundColor1 = this._palette.ControlBackColor, ForegroundColor1 = this._palette.ControlForeColor, BackgroundColor2 = this._palette.ControlBackColor };
		}
	}

	public class NSkinPaletteCollection
	{
		private readonly Dictionary<string, NPalette> _palettes = new Dictionary<string, NPalette>();

		/// <summary>The palette of that name, created empty on first use.</summary>
		public NPalette this[string name]
		{
			get
			{
				NPalette palette;
				if (!this._palettes.TryGetValue(name, out palette))
					this._palettes[name] = palette = new NPalette();
				return palette;
			}
		}
	}

	public class NSkin
	{
		public string Name { get; set; }
		public NSkinPaletteCollection Palettes { get; } = new NSkinPaletteCollection();
	}

	public class NSkinManager
	{
		private readonly Dictionary<string, NSkin> _skins = new Dictionary<string, NSkin>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Reads a skin and registers it under its name.</summary>
		public NSkin LoadSkinFromStream(Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream))
				return this.Read(reader.ReadToEnd());
		}

		/// <summary>Reads a skin from its text and sets it.</summary>
		public void LoadSkin(string content)
		{
			this.SetSkin(this.Read(content));
		}

		/// <summary>The skin registered under that name, an empty one when none is.</summary>
		public NSkin GetSkin(string name)
		{
			NSkin skin;
			if (!this._skins.TryGetValue(name, out skin))
				this._skins[name] = skin = new NSkin { Name = name };
			return skin;
		}

		public void SetSkin(string name)
		{
			this.SetSkin(this.GetSkin(name));
		}

		public void SetSkin(NSkin skin)
		{
			NSkinBrush brush = skin.Palettes["Gui"].Brushes.GetDefault();
			NUIManager.Palette.ControlBackColor = brush.BackgroundColor1;
			NUIManager.Palette.ControlForeColor = brush.ForegroundColor1;
			NUIManager.Palette.Control = brush.BackgroundColor1;
		}

		private NSkin Read(string content)
		{
			NSkin skin = new NSkin();
			foreach (string line in content.Split('\n'))
			{
				int equals = line.IndexOf('=');
				if (line.TrimStart().StartsWith("#") || equals < 0)
					continue;
				string key = line.Substring(0, equals).Trim();
				string[] colors = line.Substring(equals + 1).Split(',');
				int dot = key.LastIndexOf('.');
				if (dot < 0)
				{
					if (key == "Name")
						skin.Name = colors[0].Trim();
					continue;
				}
				NSkinBrush brush = new NSkinBrush();
				brush.BackgroundColor1 = ColorTranslator.FromHtml(colors[0].Trim());
				if (colors.Length > 1)
					brush.ForegroundColor1 = ColorTranslator.FromHtml(colors[1].Trim());
				brush.BackgroundColor2 = colors.Length > 2 ? ColorTranslator.FromHtml(colors[2].Trim()) : brush.BackgroundColor1;
				skin.Palettes[key.Substring(0, dot)].Brushes[key.Substring(dot + 1)] = brush;
			}
			if (skin.Name != null)
				this._skins[skin.Name] = skin;
			return skin;
		}
	}

	/// <summary>The program-wide skin settings.</summary>
	public static class Document
	{
		public static string DefaultSkinEntryName { get; set; }
		public static NSkinManager SkinManager { get; } = new NSkinManager();
	}
}
