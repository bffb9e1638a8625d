using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ValbeZa.Plugins;
using ValbeZa.Helper;

using ValbeZa.ExtDfPattern;
using ValbeZa.API.VisualStudioMessages;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins.Utils;


namespace ValbeZa.API
{
    /// <summary>
    /// ## ValbeZa.API.VisualStudioEditor
    /// 
    /// Developer may use this API to get some information about working with Visual Studio.
    /// </summary>
    internal sealed class VisualStudioEditor : ICodeEditor, ICallbackProcessor, IInitable, IDisposable
    {
        private readonly IScriptManager scriptManager;
        private readonly ICore core;
        /// <summary>
        /// Message server used to exchange messages with the editor; OnVisualStudioClosed closes
        /// it.
        /// </summary>
        private ExtDfServer server;
        private string solutionPath;
        /// <summary>
        /// Files currently opened in the editor.
        /// </summary>
        private List<string> openedFiles;
        /// <summary>
        /// The property adds no logic over the field; it exists for a single access point.
        /// </summary>
        private bool isConnected;
        private bool isStarting;
        private IProgressService progressService;

        private bool IsConnected
        {
            get { return isConnected; }
            set { isConnected = value; }
        }

        /// <summary>
        /// Raised when the editor closes.
        /// </summary>
        public event EventHandler<EventArgs> Closing;

        public VisualStudioEditor(IScriptManager scriptManager, ICore core)
        {
            this.scriptManager = scriptManager;
            this.core = core;
        }

        #region IInitable Members

        public void Init()
        {
        }

        #endregion

        private void StartServer()
        {
        }

        private void StopServer()
        {
        }

        private string GetSolutionPath()
        {
            return null;
        }

        private void HandleError(Exception ex)
        {
        }

        private void ShowProgress()
        {
        }

        private void OnProgressClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent callers cannot start the editor
        /// twice; other code locking on the same object can block it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void EnsureVisualStudioStarted()
        {
        }

        private void SendOpenFile(string file)
        {
        }

        private void SendCloseAllFiles()
        {
        }

        public void InitializeVisualStudio()
        {
        }

        public void OpenVisualStudio()
        {
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region ICodeEditor Members

        public IEnumerable<string> OpenedCodeFiles
        {
            get { return null; }
        }

        public void StartEditFile(string file)
        {
        }

        public void CloseAllOpenedFiles()
        {
        }

        public void UpdateLastBuildDll()
        {
        }

        public void UpdateReferences()
        {
        }

        #endregion

        #region ICallbackProcessor Members

        void ICallbackProcessor.OnConnected()
        {
        }

        void ICallbackProcessor.OnDisconnected()
        {
        }

        void ICallbackProcessor.OnError(Exception ex)
        {
        }

        public void ProcessMessage(IMessage msg)
        {
        }

        /// <summary>
        /// The editor's build settings changed, so the last built dll path it uses is refreshed.
        /// </summary>
        void OnBuildConfigChanged(VisualStudioBuildConfigChangedMsg msg)
        {
            UpdateLastBuildDll();
        }

        void OnSaveFiles(VisualStudioSaveFilesMsg m)
        {
        }

        void OnBuildRequested()
        {
        }

        void OnReferencesUpdated(VisualStudioUpdatedReferencesMsg m)
        {

        }

        /// <summary>
        /// Without a null check, server must already be set when the editor reports that it closed.
        /// </summary>
        void OnVisualStudioClosed()
        {
            // Once Close has run, nothing further can be sent until the server is started again.
            server.Stop(0);
        }

        /// <summary>
        /// Wraps the error text reported by the editor into a local exception; it is never thrown
        /// or passed on.
        /// </summary>
        void OnException(ExceptionMsg m)
        {
            Exception ex = new Exception(m.Message);
        }
        #endregion

        /// <summary>
        /// Splits one file entry into two strings.
        /// </summary>
        private Pair<string, string> ParseFileEntry(string entry)
        {
            return null;
        }

    }



}
