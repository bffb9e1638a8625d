namespace ValbeZa.Plugins
{
  public partial class SimplyDelegatedCommand : Command, IEducationDataProvider
  {
    #region Static Fields

    /// <summary>
    /// Shared do-nothing delegate for places that need a command but should run nothing.
    /// </summary>
    public static readonly SimplyExecuteCommand EmptyCommand = () => { };

    #endregion

    #region Instance Fields

    private readonly SimplyExecuteCommand m_Command;
    /// <summary>
    /// The id returned through IEducationDataProvider.TypeId. It is not among the parameters of the
    /// constructor that takes only a delegate.
    /// </summary>
    private readonly string m_UiComponenentTypeId;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SimplyDelegatedCommand"/> class.
    /// </summary>
    /// <param name="command">The command.</param>
    public SimplyDelegatedCommand(SimplyExecuteCommand command)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SimplyDelegatedCommand"/> class.
    /// </summary>
    /// <param name="command">The command.</param>
    /// <param name="uiComponenentTypeId">The ui componenent type id.</param>
    public SimplyDelegatedCommand(SimplyExecuteCommand command, string uiComponenentTypeId)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SimplyDelegatedCommand"/> class.
    /// </summary>
    /// <param name="uiComponenentTypeId">The ui componenent type id.</param>
    public SimplyDelegatedCommand(string uiComponenentTypeId)
    {
    }

    #endregion

    #region Command Members

    /// <summary>
    /// Executes this instance.
    /// </summary>
    public override void Execute()
    {
    }

    #endregion

    #region IEducationDataProvider Members

    /// <summary>
    /// Explicit implementation, so TypeId is reachable only through an IEducationDataProvider
    /// reference.
    /// </summary>
    string IEducationDataProvider.TypeId
    {
      get
      {
        return null;
      }
    }

    #endregion
  }
}
