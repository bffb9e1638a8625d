using System;
using System.IO;
using System.IO.Pipes;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ValbeZa.ExtDfPattern
{
	/// <summary>
	/// Host side of the link. It creates both pipes with fresh names and owns the helper process.
	/// </summary>
	public class ExtDfServer : ExtDfBase
	{
		#region Variables

		private ICallbackProcessor callbackProcessor;
		private Process process;

		#endregion Variables

		#region Events

		public event EventHandler ChildProcessExited;

		#endregion Events


		#region Constructors and Destructor

		public ExtDfServer(ICallbackProcessor callbackProcessor)
		{
			this.callbackProcessor = callbackProcessor;
		}


		#endregion Constructors and Destructor


		#region Methods

		public void Start(string clientExePath, string connectionName)
		{
			// New random names on every start, so two hosts running at once do not collide on pipe
			// names.
			Guid guid = Guid.NewGuid();
			string inputPipeName = guid.ToString();
			Guid guid2 = Guid.NewGuid();
			string text = guid2.ToString();
			// Only the current account gets access to the pipes where the system keeps pipe rights.
			PipeSecurity pipeSecurity = null;
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				pipeSecurity = new PipeSecurity();
				WindowsIdentity current = WindowsIdentity.GetCurrent();
				PipeAccessRule rule = new PipeAccessRule(current.Name, PipeAccessRights.FullControl, AccessControlType.Allow);
				pipeSecurity.AddAccessRule(rule);
			}
			// One instance per pipe, in byte mode, with default buffer sizes. This side writes to
			// the pipe named by text, so the client must receive text as its input pipe name.
			NamedPipeServerStream value = new NamedPipeServerStream(text, PipeDirection.Out, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, pipeSecurity, HandleInheritability.None);
			this.SetOutStream(value);
			NamedPipeServerStream inStream = new NamedPipeServerStream(inputPipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, pipeSecurity, HandleInheritability.None);
			this.SetInStream(inStream);

			// The helper gets the pipe names in its own roles: it reads what this side writes.
			string arguments = string.Format("-i {0} -o {1} -c \"{2}\"", text, inputPipeName, connectionName);
			bool isMono = Type.GetType("Mono.Runtime") != null;
			this.process = new Process
			{
				StartInfo = isMono
					? new ProcessStartInfo("mono", "\"" + clientExePath + "\" " + arguments)
					: new ProcessStartInfo(clientExePath, arguments),
				EnableRaisingEvents = true
			};
			this.process.StartInfo.UseShellExecute = false;
			this.process.StartInfo.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(clientExePath));
			this.process.Exited += (sender, e) => this.ChildProcessExited?.Invoke(this, EventArgs.Empty);
			this.process.Start();

			// The helper connects its output (this side's input) first; a helper that exits before
			// it has connected fails the start.
			this.WaitForConnection(inStream);
			this.WaitForConnection(value);
			this.StartReading();
			this.callbackProcessor?.OnConnected();
		}

		private void WaitForConnection(NamedPipeServerStream pipe)
		{
			IAsyncResult connecting = pipe.BeginWaitForConnection(null, null);
			while (!connecting.AsyncWaitHandle.WaitOne(100))
			{
				if (this.process.HasExited)
				{
					throw new IOException("The helper program exited with code " + this.process.ExitCode + " before it connected.");
				}
			}
			pipe.EndWaitForConnection(connecting);
		}

		/// <summary>
		/// Closes the pipes, which ends the helper's link, and waits up to timeout milliseconds for the
		/// helper to exit; one still running then is killed.
		/// </summary>
		public void Stop(int timeout)
		{
			this.SetStopping();
			this.stopWaitEvent.Set();
			this.OutStream?.Close();
			this.InStream?.Close();
			if (this.process != null && !this.process.HasExited && !this.process.WaitForExit(timeout))
			{
				this.process.Kill();
			}
		}

		protected override void OnInputMessage(IMessage message)
		{
			base.OnInputMessage(message);
			this.callbackProcessor?.ProcessMessage(message);
		}

		protected override void OnInputClosed()
		{
			base.OnInputClosed();
			this.callbackProcessor?.OnDisconnected();
		}

		protected override void OnError(Exception ex)
		{
			this.callbackProcessor?.OnError(ex);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				base.Dispose(disposing);
			}
		}

		#endregion Methods
	}
}
