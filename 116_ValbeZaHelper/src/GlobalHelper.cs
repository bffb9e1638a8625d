using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Platform-wide helpers: plug-in discovery, price checks, paths and colours.
    /// </summary>
    public static class GlobalHelper
    {
        /// <summary>
        /// Back colour of highlighted rows and controls.
        /// </summary>
        public static Color HighlightColor => SystemColors.Highlight;

        /// <summary>
        /// Loads the assembly at path and creates one instance of each public, non-abstract class
        /// implementing T. A class with a constructor taking ICore gets the core, otherwise its
        /// parameterless constructor is used.
        /// </summary>
        public static List<T> GetObjectsByInterface<T>(ICore core, string path) where T : class
        {
            var result = new List<T>();

            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return result;

            // The core loads plug-in files through its assemblies processor.
            var assembly = core?.AssembliesProcessor?.LoadAssembly(path) ?? Assembly.LoadFrom(path);

            Type[] types;
            try
            {
                types = assembly.GetExportedTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(x => x != null && x.IsPublic).ToArray();
            }

            foreach (var type in types)
            {
                if (!type.IsClass || type.IsAbstract || !typeof(T).IsAssignableFrom(type))
                    continue;

                var withCore = type.GetConstructor(new[] { typeof(ICore) });

                if (withCore != null)
                    result.Add((T)withCore.Invoke(new object[] { core }));
                else if (type.GetConstructor(Type.EmptyTypes) != null)
                    result.Add((T)Activator.CreateInstance(type));
            }

            return result;
        }

        /// <summary>
        /// A price is valid when it is a finite number above zero.
        /// </summary>
        public static bool IsValidPrice(this double price)
        {
            return IsValidDouble(price) && price > 0;
        }

        public static bool IsValidDouble(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public static bool IsDebug()
        {
            return Debugger.IsAttached;
        }

        /// <summary>
        /// A relative path is taken from the installation directory; an absolute one is kept.
        /// </summary>
        public static string TranslateFromBaseAppDirRelativePath(this string path, ICore core)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
                return path;

            return Path.Combine(core.InstallDir, path);
        }

        public static string ConvertToString<T>(IEnumerable<T> items)
        {
            return items == null ? string.Empty : string.Join(", ", items);
        }

        public static Color InvertColor(Color color)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        /// <summary>
        /// True for the white theme (the theme named "White").
        /// </summary>
        public static bool IsUsingWhiteTheme(string theme)
        {
            return theme == "White";
        }

        public static Color ToGray(Color color)
        {
            var gray = (int)Math.Round(color.R * .299 + color.G * .587 + color.B * .114);

            return Color.FromArgb(color.A, gray, gray, gray);
        }

        public static bool IsSystemBorder(Color color)
        {
            if (!color.IsSystemColor)
                return false;

            var known = color.ToKnownColor();

            return known == KnownColor.ActiveBorder
                || known == KnownColor.InactiveBorder
                || known == KnownColor.WindowFrame;
        }

        /// <summary>
        /// Each component from 0 to 255.
        /// </summary>
        public static Color FromHsl(byte hue, byte saturation, byte luminance)
        {
            return FromHsl(hue * 360.0 / 255, saturation / 255.0, luminance / 255.0);
        }

        /// <summary>
        /// Hue in degrees (0 to 360), saturation and luminance from 0 to 1, as Color.GetHue,
        /// GetSaturation and GetBrightness give them.
        /// </summary>
        public static Color FromHsl(double hue, double saturation, double luminance)
        {
            if (saturation <= 0)
            {
                var v = ToByte(luminance);

                return Color.FromArgb(v, v, v);
            }

            var q = luminance < .5 ? luminance * (1 + saturation) : luminance + saturation - luminance * saturation;
            var p = 2 * luminance - q;
            var h = (hue % 360) / 360;

            return Color.FromArgb(ToByte(HueToRgb(p, q, h + 1.0 / 3)),
                                  ToByte(HueToRgb(p, q, h)),
                                  ToByte(HueToRgb(p, q, h - 1.0 / 3)));
        }

        private static double HueToRgb(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1.0 / 6) return p + (q - p) * 6 * t;
            if (t < .5) return q;
            if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
            return p;
        }

        private static int ToByte(double value)
        {
            return (int)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
        }
    }
}
