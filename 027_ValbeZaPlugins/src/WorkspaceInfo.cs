/*
 * Describes one workspace file. Setting the full path derives the file name without its extension
 * and looks up the category for the file's directory, and a non-null category then sets Name to
 * the file name with any backup part stripped. The backup flag must be known before the path is
 * set, because the category lookup is passed its negation. Equality and hashing use only Name, so
 * a HashSet treats two workspaces with the same name in different categories as one.
 */
using System.Collections.Generic;
using System.IO;

namespace ValbeZa.Plugins;

public class WorkspaceInfo
{
  private string fullPath;
  private WorkspaceCategoryInfo category;
  private string name;
  private string fileName;
  private bool isBackup;
  private HashSet<WorkspaceInfo> backups;

  public string FullPath
  {
    get
    {
      return this.fullPath;
    }

    set
    {
      // Only the field updates run under BackupLock, so the file name and category change together
      // for other code that takes the same lock.
      string directoryName = Path.GetDirectoryName(value);
      lock (WorkspaceCategoryInfo.BackupLock)
      {
        this.fullPath = value;
        this.fileName = Path.GetFileNameWithoutExtension(this.fullPath);
        // Must follow the fileName assignment, because the Category setter builds Name from
        // fileName.
        this.Category = WorkspaceCategoryInfo.GetWorkspaceCategoryInfo(directoryName, !this.isBackup);
      }
    }
  }

  /// <summary>
  /// Gets or sets the category.
  /// </summary>
  /// <value>
  /// The category.
  /// </value>
  public WorkspaceCategoryInfo Category
  {
    get
    {
      return this.category;
    }

    set
    {
      this.category = value;
      // A null category leaves Name as it was.
      if (this.category == null)
        return;
      this.name = WorkspaceCategoryInfo.StripBackupName(this.fileName);
    }
  }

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

  public string DisplayName
  {
    get
    {
      // A backup's category is added in parentheses to tell it apart from the live workspace.
      if (this.IsBackup)
        return this.Name + " (" + this.Category + ")";
      return this.Name;
    }

    set
    {
      // For a backup, reading DisplayName afterwards appends the category again.
      this.Name = value;
    }
  }

  public bool IsBackup
  {
    get
    {
      return this.isBackup;
    }

    // The category is not recomputed here; only a later FullPath assignment uses the new value.
    set
    {
      this.isBackup = value;
    }
  }

  public HashSet<WorkspaceInfo> Backups
  {
    get
    {
      return this.backups;
    }

    set
    {
      this.backups = value;
    }
  }

  public WorkspaceInfo(string fullPath)
  {
    // Set before FullPath, since its setter reads isBackup.
    this.isBackup = WorkspaceInfo.IsBackupPath(fullPath);
    this.FullPath = fullPath;
  }

  public WorkspaceInfo(WorkspaceInfo workspaceInfo)
  {
    this.fullPath = workspaceInfo.fullPath;
    this.category = workspaceInfo.category;
    this.name = workspaceInfo.name;
    this.fileName = workspaceInfo.fileName;
    this.isBackup = workspaceInfo.isBackup;
    // The Backups set is shared with the source, not copied.
    this.backups = workspaceInfo.backups;
  }

  public override bool Equals(object obj)
  {
    if (obj is WorkspaceInfo workspaceInfo)
      return string.Equals(this.Name, workspaceInfo.Name);
    return false;
  }

  public override int GetHashCode()
  {
    return this.Name == null ? 0 : this.Name.GetHashCode();
  }

  public override string ToString()
  {
    return this.fullPath;
  }

  private static bool IsBackupPath(string path)
  {
    return WorkspaceCategoryInfo.IsBackup(path);
  }
}
