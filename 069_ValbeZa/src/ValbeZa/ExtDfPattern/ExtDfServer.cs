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
			PipeSecurity pipeSecurity = new PipeSecurity();
			WindowsIdentity current = WindowsIdentity.GetCurrent();
			// Only the current Windows account gets access to the pipes.
			PipeAccessRule rule = new PipeAccessRule(current.Name, PipeAccessRights.FullControl, AccessControlType.Allow);
			pipeSecurity.AddAccessRule(rule);
			// One instance per pipe, in byte mode, with default buffer sizes. This side writes to
			// the pipe named by text, so the client must receive text as its input pipe name.
			NamedPipeServerStream value = new NamedPipeServerStream(text, PipeDirection.Out, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, pipeSecurity, HandleInheritability.None);
			this.SetOutStream(value);
			NamedPipeServerStream inStream = new NamedPipeServerStream(inputPipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, pipeSecurity, HandleInheritability.None);
			this.SetInStream(inStream);
		}

		public void Stop(int timeout)
		{
		}

		protected override void OnInputMessage(IMessage message)
		{
			base.OnInputMessage(message);
		}

		protected override void OnError(Exception ex)
		{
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
