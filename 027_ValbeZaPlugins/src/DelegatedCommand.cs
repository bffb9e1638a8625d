namespace ValbeZa.Plugins
{
  public partial class DelegatedCommand : Command
  {
    #region Instance Fields
		
    /// <summary>
    /// The delegate to run on Execute. It is readonly, so it is fixed at construction.
    /// </summary>
    private readonly ExecuteCommand m_Command;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DelegatedCommand"/> class.
    /// </summary>
    /// <param name="command">The command.</param>
    public DelegatedCommand(ExecuteCommand command, object parameter)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DelegatedCommand"/> class.
    /// </summary>
    /// <param name="command">The command.</param>
    public DelegatedCommand(ExecuteCommand command)
    {
    }

    #endregion

    #region Instance Methods

    /// <summary>
    /// Executes this instance.
    /// </summary>
    public override void Execute()
    {
    }
    #endregion
  }
}
