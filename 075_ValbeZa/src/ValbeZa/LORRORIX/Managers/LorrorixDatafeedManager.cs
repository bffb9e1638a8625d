#region Using

using System;
using ValbeZa.Plugins;

#endregion

/// <summary>
/// The namespace <c>ValbeZa.LORRORIX</c> contains the source code for the LORRORIX plugin.
/// </summary>
namespace ValbeZa.LORRORIX.Managers
{
	/// <summary>
	/// Represents the data manager interface for all operations regarding LORRORIX data
	/// </summary>
	public class LorrorixDatafeedManager : DatafeedManagerBase
	{
		/// <summary>
		/// Fixed identifier for this manager; changing it would make the platform treat it as a
		/// different manager.
		/// </summary>
		private static readonly Guid ManagerId = new Guid("1757BA7B-FFEB-4732-9782-50BA5D3821E0");

		/// <summary>
		/// Returns the Guid for this manager
		/// </summary>
		public override Guid Id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ManagerId;
			}
		}

		/// <summary>
		/// Returns the proper localized name 
		/// </summary>
		public override string Name => "LORRORIX";

		/// <summary>
		/// Returns the proper localized description
		/// </summary>
		public override string Description => "LORRORIX";

		/// <summary>
		/// True, so the platform shows a disclaimer for this connection.
		/// </summary>
		public override bool NeedShowDisclaimer
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates the data feed that serves the given account connection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
		{
			return new XtbFeed.XtbDatafeed(this, accountConnection);
		}

		/// <summary>
		/// Supplies the settings panel used to enter the connection parameters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IDatafeedConnectParamsControl CreateConnectParamsControl()
		{
			return new App.Controls.ConnectParamsControl();
		}

		/// <summary>
		/// True, so the connection can be used as a trading account.
		/// </summary>
		public override bool IsBroker
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// True, so the same connection also supplies market data; with IsBroker this registers
		/// both roles.
		/// </summary>
		public override bool IsDatafeedProvider
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		// Add the IInstrumentsFilter as property, which will be used as default filter after creating
		// the account.
		public override IInstrumentsFilter DefaultInstrumentFilter
		{
			// Returns the filter applied to the account's instruments once the account is created.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return App.Controls.ConnectParamsControl.CreateInstrumentsFilter();
			}
		}
	}
}
