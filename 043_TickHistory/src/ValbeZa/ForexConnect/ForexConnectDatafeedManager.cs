/*
 * Registers the ForexConnect plugin with the host and acts as its factory. It reports a fixed id,
 * name and description, marks itself as both broker and datafeed provider, asks for a disclaimer,
 * and creates a ForexConnectDatafeed per account connection along with the
 * ForexConnectParamsControl used to enter the login. The static constructor runs before the type
 * is first used, so Initializer.Initialize finishes and the id is set before any instance
 * registers itself.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using Bootstrap;

namespace ValbeZa.ForexConnect;

public class ForexConnectDatafeedManager : DatafeedManagerBase
{
	private static readonly Guid datafeedId;

	public override Guid Id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return datafeedId;
		}
	}

	public override string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "ForexConnect";
		}
	}

	public override string Description
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "ForexConnect datafeed and broker";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
	{
		// Each call builds a separate datafeed bound to this manager and the given account
		// connection.
		return new ForexConnectDatafeed(this, accountConnection);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override IDatafeedConnectParamsControl CreateConnectParamsControl()
	{
		return new ConnectParams.ForexConnectParamsControl();
	}

	public override bool IsBroker
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return true;
		}
	}

	public override bool IsDatafeedProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return true;
		}
	}

	public override IInstrumentsFilter DefaultInstrumentFilter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
	}

	public override bool NeedShowDisclaimer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ForexConnectDatafeedManager()
	{
		AppManager.RegisterNewDatafeedManager(this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ForexConnectDatafeedManager()
	{
		// If this throws, the type initializer fails, and every later use of the class throws
		// TypeInitializationException.
		Initializer.Initialize();
		// Parsed once into a static readonly field, so Id returns the same Guid for every instance
		// and every run.
		datafeedId = new Guid("993FBEB8-1D34-4195-A78A-7EA5265634A4");
	}
}
