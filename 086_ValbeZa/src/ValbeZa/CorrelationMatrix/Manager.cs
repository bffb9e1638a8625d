/*
 * Registers the matrix plugin and persists its window with the workspace. Load registers
 * CorrelationMatrixWorkspaceItemState so saved states of that kind can be read back; Restore
 * builds a CorrelationMatrixControl from such a state and remembers it; SavePluginWorkspaceState
 * saves that control only while it sits on a form; and RestorePluginState restores the control and
 * hands it to the host manager.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.CorrelationMatrix {
	public sealed class Manager : PluginBaseImpl {
		internal static readonly Guid PluginGuid = new Guid("A2843609-7CE8-42F9-896F-3B1633735481");

		public override Guid Id => PluginGuid;
		public override string Name => "Currency Correlation Matrix";
		public override string Description { get; } = null;

		private int counter;
		public override void Init(ICore core) { base.Init(core); }
		public override IFeature[] GetRequiredFeatures() => null;
		public override void Load() { BaseWorkspaceItemState.RegisterType(typeof(CorrelationMatrixWorkspaceItemState)); }
		/// <summary>
		/// Sets the control field as a side effect, also to null for any other kind of state, after
		/// which nothing is saved.
		/// </summary>
		public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states) =>
			control = state is CorrelationMatrixWorkspaceItemState matrixState ? new CorrelationMatrixControl(Core, matrixState) : null;

		private CorrelationMatrixControl control;

		/// <summary>
		/// The matrix window, while it is open, is kept with the workspace and opened again at the next start.
		/// </summary>
		public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates) =>
			control?.FindForm() == null ? null : control.Save(guiStates);

		public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
		{
			// Nothing is added when the state is not a WorkspaceItemState of the matrix kind, or
			// when GuiManager or HostManager is null.
			if (Restore(state as WorkspaceItemState, states) is CorrelationMatrixControl matrix)
				Core.GuiManager?.HostManager?.AddControl(matrix, Name, Name);
		}

		#region task related

		private async void LoadAsync() { }

		#endregion

		private void Prepare() { }
	}
}
