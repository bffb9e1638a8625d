using Xunit;

// The core, its plug-ins and WinForms keep process-wide state (Core.Instance, CoreInstanse.Current,
// the message loop), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
