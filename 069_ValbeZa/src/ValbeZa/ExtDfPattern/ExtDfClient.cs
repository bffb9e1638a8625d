using System;
using System.IO.Pipes;
using CommandLine;

namespace ValbeZa.ExtDfPattern
{
	public class ExtDfClient : ExtDfBase
	{
		#region Variables

		private readonly CommandLineOptions.PipeOptions args;
		private ICallbackProcessor callbackProcessor;

		#endregion Variables


		#region Constructors and Destructor

		/// <summary>
		/// The parse result is not checked. If the options are missing or bad, the pipe names stay
		/// at their empty default.
		/// </summary>
		public ExtDfClient(ICallbackProcessor callbackProcessor, string[] commandLineArgs)
		{
			this.callbackProcessor = callbackProcessor;
			this.args = new CommandLineOptions.PipeOptions();
			Parser.Default.ParseArguments(() => this.args, commandLineArgs);
		}


		#endregion Constructors and Destructor


		#region Methods

		/// <summary>
		/// The output pipe is connected before the input pipe. This must match the order in which
		/// the server side accepts, otherwise both processes block. Connect waits with no timeout.
		/// </summary>
		public void Connect()
		{
			// The client's output pipe is the server's input pipe, because the server passes the
			// names to the client in swapped roles.
			NamedPipeClientStream outStream = new NamedPipeClientStream(".", this.args.OutputPipeName, PipeDirection.Out, PipeOptions.Asynchronous);
			outStream.Connect();
			this.SetOutStream(outStream);
			NamedPipeClientStream inStream = new NamedPipeClientStream(".", this.args.InputPipeName, PipeDirection.In, PipeOptions.Asynchronous);
			inStream.Connect();
			this.SetInStream(inStream);
			this.StartReading();
			this.callbackProcessor?.OnConnected();
		}

		public string ConnectionName
		{
			get { return this.args.ConnectionName; }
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

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion Methods
	}
}
