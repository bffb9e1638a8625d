namespace ValbeZa.Plugins
{
  /// <summary>
  /// Base for executable actions that carry an optional untyped parameter. Subclasses override
  /// Execute, and the base version does nothing.
  /// </summary>
  public abstract class Command
  {
    #region Instance Fields

    private object m_Parameter;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the parameter.
    /// </summary>
    /// <value>The parameter.</value>
    public object Parameter
    {
      get
      {
        return m_Parameter;
      }
      set
      {
        m_Parameter = value;
      }
    }

    #endregion

    #region Construtors

    /// <summary>
    /// Initializes a new instance of the <see cref="Command"/> class.
    /// </summary>
    protected Command(object paramater)
    {
      m_Parameter = paramater;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Command"/> class.
    /// </summary>
    protected Command()
    {
    }

    #endregion

    #region Instance Methods

    /// <summary>
    /// Executes this instance.
    /// </summary>
    public virtual void Execute()
    {
    }

    #endregion
  }
}
