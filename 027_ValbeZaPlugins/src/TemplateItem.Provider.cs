using System;

namespace ValbeZa.Plugins;

/// <summary>
/// What a template provider keeps of a template beside its content: where it comes from, who made and
/// changed it, when, and who may use it.
/// </summary>
public abstract partial class TemplateItem
{
  public string TemplateProviderKey { get; set; }

  public DateTime CreatedAt { get; set; }

  public int SortOrder { get; set; }

  public string Description { get; set; }

  public string Category { get; set; }

  public string Access { get; set; }

  public AccessGroup[] AccessGroups { get; set; } = new AccessGroup[0];

  public AccessGroup AccessGroup { get; set; }

  public int SchemaVersion { get; set; }

  public int Version { get; set; }

  public string File { get; set; }

  public DateTime LastModified { get; set; }

  public bool Local { get; set; } = true;

  public bool Removable { get; set; } = true;

  public bool Changeable { get; set; } = true;

  public string Creator { get; set; }

  public bool Favorite { get; set; }

  public string UpdatedBy { get; set; }
}
