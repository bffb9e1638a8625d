using System;

namespace ValbeZa.Plugins;

/// <summary>
/// Represents an empty template item.
/// </summary>
[Serializable]
public sealed class EmptyTemplateItem : TemplateItem
{
  /// <summary>
  /// Creates a new object that is a copy of the current instance.
  /// </summary>
  /// <returns>A new object that is a copy of this instance.</returns>
  public override object Clone()
  {
    // Has no state, so a fresh instance is a full copy; Name is not carried over.
    return new EmptyTemplateItem();
  }

  public EmptyTemplateItem()
  {
  }
}
