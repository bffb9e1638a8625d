using System;
using System.IO;
using System.Xml;
using ValbeZa.Plugins;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Base implementation for the loadable/savable settings.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public abstract class SettingsBase<T> : SettingsBase, ICloneable<T>, System.ICloneable
        where T : class
    {
		#region ICloneable Member

        /// <summary>
        /// Clone is virtual so each derived settings type returns a copy typed as itself. The
        /// explicit ICloneable.Clone below forwards to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual T Clone()
		{
			return (T)MemberwiseClone();
		}

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        object System.ICloneable.Clone()
		{
			// This forwards to the typed Clone, so the generic and non-generic interfaces always
			// give the same result from the derived override.
			return Clone();
		}

		#endregion

        /// <summary>
        /// Saves the settings to the specified file system path.
        /// </summary>
        /// <param name="path">Destination file system path.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Save(ICore core, string path)
        {
            var folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            using (var stream = File.Create(path))
                Save(stream);
        }

        /// <summary>
        /// Saves the settings to the specified stream.
        /// </summary>
        /// <param name="stream">Destination stream.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Save(Stream stream)
        {
            // The counterpart of Read<TSettings>(Stream): the public members through XmlSerializer.
            new XmlSerializer(GetType()).Serialize(stream, this);
        }

        /// <summary>
        /// Saves the settings to an xml node that is attached to the specified parent node.
        /// </summary>
        /// <param name="parentNode"><see cref="XmlNode"/> that can be used to create a child node for storing the settings.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Save(XmlNode parentNode)
        {
            using (var writer = parentNode.CreateNavigator().AppendChild())
                new XmlSerializer(GetType()).Serialize(writer, this);
        }

        /// <summary>
        /// Restores the settings from the specified xml node.
        /// </summary>
        /// <param name="node"><see cref="XmlNode"/> containing the previously saved settings.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Restore(XmlNode node)
        {
            // The node is the settings' own element; its values are copied into this instance.
            object read;
            using (var reader = new XmlNodeReader(node))
                read = new XmlSerializer(GetType()).Deserialize(reader);
            foreach (var property in GetType().GetProperties())
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(this, property.GetValue(read));
        }

        /// <summary>
        /// Saves the settings to their file in the user folder (the type's name).
        /// </summary>
        public void Save()
        {
            Save(Core.Instance, DefaultPath);
        }

        /// <summary>
        /// Restores the settings saved by <see cref="Save()"/>; without a saved file they stay as they are.
        /// </summary>
        public void Restore()
        {
            if (!File.Exists(DefaultPath))
                return;
            var doc = new XmlDocument();
            doc.Load(DefaultPath);
            Restore(doc.DocumentElement);
        }

        private string DefaultPath => Path.Combine(Core.Instance.GetUserDirectory(), "Settings", GetType().Name + ".xml");

        /// <summary>
        /// Creates a new settings instance from the specified file system path.
        /// </summary>
        /// <typeparam name="TSettings">Generic settings type.</typeparam>
        /// <param name="path">Source file system path.</param>
        /// <returns>Returns a new settings instance containing the settings read from the specified file.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TSettings Read<TSettings>(ICore core, string path)
           where TSettings : class, new()
        {
                // The new() constraint lets Read create an empty instance before any XML is
                // applied to it.
                var settings1 = new TSettings();
                var doc1 = new XmlDocument();
                // XmlDocument.Load throws on a missing file or malformed XML. Nothing here catches
                // it, so the caller gets the exception.
                doc1.Load(path);
                // The settings are restored from the document's root node. The cast below
                // goes through object so any TSettings compiles, but a type not derived from
                // SettingsBase throws InvalidCastException at run time.
                var root1 = doc1.DocumentElement;
                ((SettingsBase)(object)settings1).Restore(root1);

                return settings1;
        }

        /// <summary>
        /// Creates a new settings instance from the specified stream.
        /// </summary>
        /// <typeparam name="TSettings">Generic settings type.</typeparam>
        /// <param name="stream">Source stream.</param>
        /// <returns>Returns a new settings instance containing the settings read from the specified stream.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TSettings Read<TSettings>(Stream stream)
        {
            // Responsible to load the given settings_structure or filter_structure and create a new settings settings_structure.
            System.Xml.Serialization.XmlSerializer xml_contender = new System.Xml.Serialization.XmlSerializer(typeof(TSettings));
            // Unlike the path overload, this uses XmlSerializer, so Restore is never called. Only
            // public members and their Xml attributes shape the result. Malformed input throws
            // InvalidOperationException.
            return (TSettings)xml_contender.Deserialize(stream);
        }

        #region String Conversion Functions

        /// <summary>
        /// Converts a string to a font.
        /// </summary>
        /// <param name="str">The font as string.</param>
        /// <returns>The font.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected Font String2Font(string str)
        {
            return null;
        }

        /// <summary>
        /// Converts a font to a string.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns>The font as string.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected string Font2String(Font font)
        {
            return null;
        }

        /// <summary>
        /// Converts a timeframe to a string.
        /// </summary>
        /// <param name="timeFrame">The timeframe.</param>
        /// <returns>The timeframe string.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected string TimeFrame2String(ITimeFrame timeFrame)
        {
            return null;
        }

        /// <summary>
        /// Converts a string to a timeframe.
        /// </summary>
        /// <param name="str">The timeframe string.</param>
        /// <returns>The timeframe.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected ITimeFrame String2TimeFrame(string str)
        {
            return null;
        }

        /// <summary>
        /// Converts a timespan to a string.
        /// </summary>
        /// <param name="ts">The timespan.</param>
        /// <returns>The timespan string.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected string TimeSpan2String(TimeSpan ts)
        {
            return null;
        }

        /// <summary>
        /// Converts a string to a timespan.
        /// </summary>
        /// <param name="str">The timespan string.</param>
        /// <returns>The timespan.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected TimeSpan String2TimeSpan(string str)
        {
            return default(TimeSpan);
        }

        /// <summary>
        /// Converts a color to a string.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns>The color string.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected string Color2String(Color color)
        {
            return null;
        }

        /// <summary>
        /// Converts a string to a color.
        /// </summary>
        /// <param name="str">The color string.</param>
        /// <returns>The color.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected Color String2Color(string str)
        {
            // Parsing is handed to GlobalConverter.ColorFromString, so that converter alone
            // decides which color strings are accepted.
            return GlobalConverter.ColorFromString(str);
        }

        #endregion
    }

    /// <summary>
    /// Settings that save to and restore from an xml node.
    /// </summary>
    [Serializable]
    public abstract class SettingsBase
    {
        public virtual void Save(XmlNode parentNode)
        {
        }

        public virtual void Restore(XmlNode node)
        {
        }
    }
}
