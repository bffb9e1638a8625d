using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace ValbeZa.Plugins;

/// <summary>
/// Provides the basic implementation for an item in a template
/// </summary>
[Serializable]
public abstract partial class TemplateItem : ICloneable
{
  /// <summary>
  /// Keyed by full type name, so two types with the same full name from different assemblies share
  /// one slot and the later one wins.
  /// </summary>
  private static readonly Dictionary<string, Type> registeredTypes;
  private string name;

  /// <summary>
  /// Occurs when a type is either registered or unregistered.
  /// </summary>
  public static event RegisteredTypesChangedDel RegisteredTypesChanged;

  /// <summary>
  /// Gets all types that are currently registered.
  /// </summary>
  /// <returns>
  /// An array of all types that are currently registered.
  /// </returns>
  public static Type[] RegisteredTypes
  {
    get
    {
      // Copies the values into a new array so callers can't change the registry through the
      // result.
      Dictionary<string, Type>.ValueCollection values = TemplateItem.registeredTypes.Values;
      Type[] array = new Type[values.Count];
      values.CopyTo(array, 0);
      return array;
    }
  }

  /// <summary>
  /// Registers the type.
  /// </summary>
  /// <param name="type">The type, which must be a subclass of <see cref="T:ValbeZa.Plugins.TemplateItem" />.</param>
  public static void RegisterType(Type type)
  {
    // A null type throws NullReferenceException here rather than ArgumentNullException.
    if (!type.IsSubclassOf(typeof (TemplateItem)))
      throw new InvalidOperationException(string.Format("The type {0} is not a subclass of TemplateItem.", type.Name));
    // The event is raised only for a new name and before the type is stored, so handlers reading
    // RegisteredTypes won't yet see it.
    if (!TemplateItem.registeredTypes.ContainsKey(type.FullName))
      TemplateItem.OnRegisteredTypesChanged(type);
    // Indexer assignment, so registering again just replaces the entry without raising the event.
    TemplateItem.registeredTypes[type.FullName] = type;
  }

  /// <summary>
  /// Unregisters the type.
  /// </summary>
  /// <param name="type">The type to unregister, which must be a subclass of <see cref="T:ValbeZa.Plugins.TemplateItem" />.</param>
  public static void UnregisterType(Type type)
  {
    if (!type.IsSubclassOf(typeof (TemplateItem)))
      throw new InvalidOperationException(string.Format("The type {0} is not a subclass of TemplateItem.", type.Name));
    // Raises no RegisteredTypesChanged event, and removing an unknown name does nothing.
    TemplateItem.registeredTypes.Remove(type.FullName);
  }

  /// <summary>
  /// Creates a new object that is a copy of the current instance.
  /// </summary>
  /// <returns>
  /// A new object that is a copy of this instance.
  /// </returns>
  public virtual object Clone()
  {
    return this.MemberwiseClone();
  }

  /// <summary>
  /// Copies the values every template carries (name, description, category, creator, provider key) from one to another.
  /// </summary>
  public static void Copy(TemplateItem from, TemplateItem to)
  {
    to.Name = from.Name;
    to.Description = from.Description;
    to.Category = from.Category;
    to.Creator = from.Creator;
    to.TemplateProviderKey = from.TemplateProviderKey;
  }

  /// <summary>
  /// Gets the name of the template item.
  /// </summary>
  /// <value>The name of the template item.</value>
  public string Name
  {
    get
    {
      return this.name;
    }

    set
    {
      this.name = value;
    }
  }

  /// <summary>
  /// Where the template manager keeps the template: its category, the separator and its name.
  /// </summary>
  [System.Xml.Serialization.XmlIgnore]
  public string RelativePath { get; set; }

  /// <summary>
  /// The name a category's default template is saved under.
  /// </summary>
  public static string GetDefaultName(string category)
  {
    return "Default";
  }

  /// <summary>Converts a color to a string</summary>
  /// <param name="color">The color</param>
  /// <returns>The string</returns>
  public static string ConvertColor2String(Color color)
  {
    // The colour is rebuilt from its channels, so a named colour is written as hex, not by name.
    return ColorTranslator.ToHtml(Color.FromArgb(color.A, color.R, color.G, color.B));
  }

  /// <summary>Converts a string to a color</summary>
  /// <param name="colorStr">The string</param>
  /// <returns>The color</returns>
  public static Color ConvertColorFromString(string colorStr)
  {
    return ColorTranslator.FromHtml(colorStr);
  }

  /// <summary>Converts a font to a string</summary>
  /// <param name="font">The font</param>
  /// <returns>The string</returns>
  public static string ConvertFont2String(System.Drawing.Font font)
  {
    // Size is written with the current culture's decimal separator, and the style as its integer
    // flag value.
    return font.Name + ";" + font.Size + ";" + (int) font.Style;
  }

  /// <summary>Converts a string to a font</summary>
  /// <param name="fontStr">The string</param>
  /// <returns>The font</returns>
  public static System.Drawing.Font ConvertFontFromString(string fontStr)
  {
    // Expects at least three parts, name;size;style, or indexing throws.
    string[] strArray = fontStr.Split(new char[1]{ ';' });
    // A '.' is turned into the local separator so sizes saved under another culture still parse.
    // The style part may be a number or a name list, and only its first comma-separated entry is
    // kept.
    return new System.Drawing.Font(strArray[0], Convert.ToSingle(strArray[1].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)), (FontStyle) Enum.Parse(typeof (FontStyle), strArray[2].Split(new char[1]{ ',' })[0]));
  }

  private static void OnRegisteredTypesChanged(Type type)
  {
    TemplateItem.RegisteredTypesChanged?.Invoke(type);
  }

  /// <summary>Initializes the <see cref="T:ValbeZa.Plugins.TemplateItem" /> class.</summary>
  static TemplateItem()
  {
    // The dictionary must exist before RegisterType runs, because that call uses it.
    TemplateItem.registeredTypes = new Dictionary<string, Type>();
    // EmptyTemplateItem is always registered as soon as the class is first used.
    TemplateItem.RegisterType(typeof (EmptyTemplateItem));
  }

  /// <summary>Initializes a new instance of the <see cref="T:ValbeZa.Plugins.TemplateItem" /> class.</summary>
  protected TemplateItem()
  {
  }
}
