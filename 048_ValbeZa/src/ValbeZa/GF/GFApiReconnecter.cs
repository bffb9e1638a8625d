/*
 * Keeps a GF connection alive. Register stores the connection and threading APIs and the failure
 * callback, hooks three events on the global GFApi.Client and sets the keep-alive. Connect then
 * starts an async login. A completed login re-attaches the handlers, and a failed login cancels
 * any reconnect and hands off to the callback. A disconnect the API will not retry itself cancels
 * the previous attempt and starts a new background reconnect. Register must come first, or Connect
 * dereferences a null connection API.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using GF.Api;
using GF.Api.Connection;
using GF.Api.Logger;
using GF.Api.Threading;

namespace ValbeZa.GF
{
  public class GFApiReconnecter
  {
    /// <summary>
    /// Replaced on every StartConnecting. The token is passed only to StartNew, so cancelling stops
    /// a task that has not started yet, not a ReconnectAsync call already running.
    /// </summary>
    private CancellationTokenSource cancelReconTokenSource;
    private ConnectionContext context;
    private GFApiEventHandler<LoginFailedEventArgs> loginFailed;
    private IServerConnectionApi serverConnectionApi;
    private IThreadingApi threadingApi;
 
    public void Register(IServerConnectionApi connection, IThreadingApi threadingApi, GFApiEventHandler<LoginFailedEventArgs> loginFailed)
    {
      this.serverConnectionApi = connection;
      this.threadingApi = threadingApi;
      this.loginFailed = loginFailed;
      GFApi.Client.LoginComplete += new GFApiEventHandler<LoginCompleteEventArgs>(this.Api_LoginCompleted);
      GFApi.Client.LoginFailed += new GFApiEventHandler<LoginFailedEventArgs>(this.Api_LoginFailed);
      GFApi.Client.Disconnected += new GFApiEventHandler<DisconnectedEventArgs>(this.Api_Disconnected);
      // Keep-alive interval of 30 seconds.
      this.serverConnectionApi.ConnectionKeepAlive = new TimeSpan(0, 0, 30);
    }

    public void Connect(ConnectionContext context)
    {
      this.context = context;
      this.serverConnectionApi.LoginAsync(context, Guid.Empty);
    }
 
    private void StartConnecting()
    {
      this.cancelReconTokenSource = new CancellationTokenSource();

      try
      {
        // This catch sees only errors thrown while scheduling; an exception inside the lambda is
        // stored on the returned Task and never reaches it.
        Task.Factory.StartNew(() =>
        {
          this.serverConnectionApi.ReconnectAsync(Guid.Empty);
        }, this.cancelReconTokenSource.Token);
      }
      catch (Exception ex)
      {
        GFApi.AddLog(LogLevel.Error, "Unable to reconnect context: " + ex.Message);
        // Attach re-attaches the handlers in place of those from Register, so each later event
        // fires once.
        this.Attach();
      }
 
    }
 
    internal void StopReconnecting()
    {
      // Does nothing when no reconnect has been started.
      this.cancelReconTokenSource?.Cancel();
    }
 
    private void Api_LoginCompleted(IGFClient sender, LoginCompleteEventArgs eventArgs)
    {
      if(eventArgs.IsLoggedIn)
        GFApi.AddLog(LogLevel.Info, "GF_log: " + "DemoDatafeedManager: Login succeeded");
      else if (eventArgs.IsReconnecting)
        GFApi.AddLog(LogLevel.Info, "GF_log: " + "DemoDatafeedManager: Reconnecting succeeded.");
      // Runs on every completed login, including one that is neither logged in nor reconnecting,
      // and each run re-attaches a single set of handlers.
      this.Attach();
    }
 
    private void Api_LoginFailed(IGFClient sender, LoginFailedEventArgs eventArgs)
    {
      CancellationTokenSource reconTokenSource = this.cancelReconTokenSource;
      if (reconTokenSource != null)
        reconTokenSource.Cancel();
      GFApi.AddLog(LogLevel.Error, "Unable to login context: " + eventArgs.Message.ToString());
      // Invoked without a null check, so the callback passed to Register must not be null.
      this.loginFailed(sender, eventArgs);
    }
 
    private void Api_Disconnected(IGFClient sender, DisconnectedEventArgs eventArgs)
    {
      // The API reconnects on its own in this case, so no manual attempt is started.
      if (eventArgs.WillReconnect)
        return;
      GFApi.AddLog(LogLevel.Error, "Connection lost!");

      // Cancels the previous attempt before StartConnecting creates a fresh token source, so at
      // most one token is live.
      this.cancelReconTokenSource?.Cancel();
      this.StartConnecting();
    }
 
    private void Attach()
    {
      // Delegates compare by target and method, so these new delegates remove the matching earlier
      // subscriptions.
      GFApi.Client.LoginComplete -= new GFApiEventHandler<LoginCompleteEventArgs>(this.Api_LoginCompleted);
      GFApi.Client.LoginFailed -= new GFApiEventHandler<LoginFailedEventArgs>(this.Api_LoginFailed);
      GFApi.Client.Disconnected -= new GFApiEventHandler<DisconnectedEventArgs>(this.Api_Disconnected);
      GFApi.Client.LoginComplete += new GFApiEventHandler<LoginCompleteEventArgs>(this.Api_LoginCompleted);
      GFApi.Client.LoginFailed += new GFApiEventHandler<LoginFailedEventArgs>(this.Api_LoginFailed);
      GFApi.Client.Disconnected += new GFApiEventHandler<DisconnectedEventArgs>(this.Api_Disconnected);
    }
  }
}
