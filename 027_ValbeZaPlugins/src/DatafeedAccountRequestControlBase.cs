using ValbeZa.Plugins.Datafeeds;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Base class that should be extended for user controls to request account data
    /// </summary>
    public class DatafeedAccountRequestControlBase : AlroniaBaseUserControl, IDatafeedAccountRequestControl
    {
        /// <summary>
        /// Null unless the direct Windows Forms parent implements
        /// IDatafeedAccountRequestControlHost, so check for null before using it.
        /// </summary>
        protected IDatafeedAccountRequestControlHost RequestControlHost => Parent as IDatafeedAccountRequestControlHost;

        public DatafeedAccountRequestControlBase()
        {
        }

        /// <summary>
        /// For a request control of the datafeed of that core.
        /// </summary>
        public DatafeedAccountRequestControlBase(ICore core) : this()
        {
        }

        /// <summary>
        /// Requests the account parameters by starting the UI. 
        /// </summary>
        /// <returns></returns>
        public virtual Task<DatafeedConnectParameters> RequestAccountAsync(CancellationToken cancelationToken)
        {
            // The default returns a completed task with null parameters, so derived controls that
            // collect account data must override this.
            return Task.FromResult<DatafeedConnectParameters>(null);
        }

        /// <summary>
        /// Sets up the defaults for the given connection
        /// </summary>
        /// <param name="connection"></param>
        public virtual void SetUpDefaults(AccountConnection connection)
        {
        }

        /// <summary>
        /// On switching accounts, ValbeZa asks the <see cref="IDatafeedAccountRequestControl.PerformMaintanceActionsAsync(CancellationToken)"/> method of the datafeed. With this method datafeeds can define to stay or not to stay connected.
        /// </summary>
        /// <param name="cancelationToken"></param>
        /// <returns></returns>
        public virtual Task PerformMaintanceActionsAsync(CancellationToken cancelationToken)
        {
            // The default finishes at once and performs no maintenance actions.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Dropdown fields may offer different options depending on the connection state. 
        /// This method will be invoked before gathering dropdown field content to notify 
        /// the datafeed plugin
        /// </summary>
        public virtual void FillData(Dictionary<ExternalAccountRequestField, string> map)
        {
        }

        /// <summary>
        /// Both credential getters return null by default, so a control that does not override them
        /// provides no login or password.
        /// </summary>
        public virtual string GetAccountPassword(DatafeedConnectParameters parameters)
        {
            return null;
        }
        public virtual string GetAccountLogin(DatafeedConnectParameters parameters)
        {
            return null;
        }
        /// <summary>
        /// The disclaimer is shown unless a derived control overrides this and returns false.
        /// </summary>
        public virtual bool ShowDisclaimer()
        {
            return true;
        }
        public virtual void SetUpDefaultFields(AccountConnection connection, string userName, string password)
        {
        }
    }
}
