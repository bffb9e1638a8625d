using System;

namespace ValbeZa.Plugins;

/// <summary>
/// Provides data for events that provide information about a template.
/// </summary>
public class TemplateEventArgs : EventArgs
{
  /// <summary>
  /// All three values are set once in the constructor and never change afterwards.
  /// </summary>
  private readonly string category;
  private readonly string name;
  private readonly TemplateItem template;

  /// <summary>
  /// Gets the category of the template associated with this event.
  /// </summary>
  /// <value>The category of the template associated with this event.</value>
  public string Category
  {
    get
    {
      return this.category;
    }
  }

  /// <summary>
  /// Gets the name of the template associated with this event.
  /// </summary>
  /// <value>The name of the template associated with this event.</value>
  public string Name
  {
    get
    {
      return this.name;
    }
  }

  /// <summary>
  /// Gets the template assoicated with this event.
  /// </summary>
  /// <value>The template assoicated with this event.</value>
  public TemplateItem Template
  {
    get
    {
      return this.template;
    }
  }

  /// <summary>
  /// Creates a new <see cref="T:ValbeZa.Plugins.TemplateEventArgs" />
  /// based on the the specified category, name, and template.
  /// </summary>
  /// <param name="category">The category associated with the template for the new instance of the <see cref="T:ValbeZa.Plugins.TemplateEventArgs" /> class.</param>
  /// <param name="name">The name associated with the template for the new instance of the <see cref="T:ValbeZa.Plugins.TemplateEventArgs" /> class.</param>
  /// <param name="template">The template for the new instance of the <see cref="T:ValbeZa.Plugins.TemplateEventArgs" /> class.</param>
  public TemplateEventArgs(string category, string name, TemplateItem template)
  {
    // Nothing is validated, so any argument may be null, and category need not match a
    // CommonTemplateCategories value.
    this.category = category;
    this.name = name;
    // The reference is stored as given, not cloned, so handlers share the caller's template.
    this.template = template;
  }
}
