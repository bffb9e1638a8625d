/*
 * Holds the settings a caller fills in before asking the host to create a browser tab: owner
 * plugin, tab name, default and initial URLs, favorites, a type id, user permission flags, mute
 * state and a completion callback. Each property only reads or writes its backing field, with no
 * checks and no link between properties, so setting one never changes another. The constructor
 * does nothing, so every reference starts null and every flag starts false until the caller
 * assigns it.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins;

/// <summary>
/// Describes the options to createBrowser
/// </summary>
public class CreateBrowserOptions
{
  /// <summary>
  /// Nullable, so "no owner given" stays distinct from Guid.Empty.
  /// </summary>
  private Guid? ownerPluginId;
  private string tabName;
  private NavigateUrl defaultUrl;
  private NavigateUrl initialUrl;
  private bool allowUserAddUrl;
  private bool allowUserChangeUrl;
  private bool allowUserRemoveUrl;
  private bool canOpenSettings;
  private bool canChangeDefaultPage;
  private bool isMuted;
  private bool allowMute;
  /// <summary>
  /// The setter keeps the caller's list reference rather than a copy, so later edits to that list
  /// show through Favorites.
  /// </summary>
  private IList<NavigateUrl> favorites;
  private string typeId;

  /// <summary>
  /// A public field rather than an event, so any holder of the options can replace or call it, and
  /// it stays null unless assigned.
  /// </summary>
  public EventHandler DocumentCompletedHandler;

  public Guid? OwnerPluginId
  {
    get
    {
      return this.ownerPluginId;
    }

    set
    {
      this.ownerPluginId = value;
    }
  }

  public string TabName
  {
    get
    {
      return this.tabName;
    }

    set
    {
      this.tabName = value;
    }
  }

  public NavigateUrl DefaultUrl
  {
    get
    {
      return this.defaultUrl;
    }

    set
    {
      this.defaultUrl = value;
    }
  }

  /// <summary>
  /// Stored apart from DefaultUrl, and setting one leaves the other as it was.
  /// </summary>
  public NavigateUrl InitialUrl
  {
    get
    {
      return this.initialUrl;
    }

    set
    {
      this.initialUrl = value;
    }
  }

  public bool AllowUserAddUrl
  {
    get
    {
      return this.allowUserAddUrl;
    }

    set
    {
      this.allowUserAddUrl = value;
    }
  }

  public bool AllowUserChangeUrl
  {
    get
    {
      return this.allowUserChangeUrl;
    }

    set
    {
      this.allowUserChangeUrl = value;
    }
  }

  public bool AllowUserRemoveUrl
  {
    get
    {
      return this.allowUserRemoveUrl;
    }

    set
    {
      this.allowUserRemoveUrl = value;
    }
  }

  public bool CanOpenSettings
  {
    get
    {
      return this.canOpenSettings;
    }

    set
    {
      this.canOpenSettings = value;
    }
  }

  public bool CanChangeDefaultPage
  {
    get
    {
      return this.canChangeDefaultPage;
    }

    set
    {
      this.canChangeDefaultPage = value;
    }
  }

  /// <summary>
  /// Not tied to AllowMute, so this can be true while AllowMute is false.
  /// </summary>
  public bool IsMuted
  {
    get
    {
      return this.isMuted;
    }

    set
    {
      this.isMuted = value;
    }
  }

  public bool AllowMute
  {
    get
    {
      return this.allowMute;
    }

    set
    {
      this.allowMute = value;
    }
  }

  public IList<NavigateUrl> Favorites
  {
    get
    {
      return this.favorites;
    }

    set
    {
      this.favorites = value;
    }
  }

  public string TypeId
  {
    get
    {
      return this.typeId;
    }

    set
    {
      this.typeId = value;
    }
  }

  /// <summary>
  /// Create the default instance of CreateBrowserOptions
  /// </summary>
  public CreateBrowserOptions()
  {
  }
}
