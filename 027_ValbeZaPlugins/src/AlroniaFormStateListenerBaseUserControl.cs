/*
 * A Windows Forms user control base, derived from AlroniaBaseUserControl, that holds a reference
 * to an owning workspace form and offers a protected virtual hook that takes FormWindowState event
 * data. OnParentChanged is overridden, as is the private handler for the owner's window state.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public class AlroniaFormStateListenerBaseUserControl : AlroniaBaseUserControl
    {
		/// <summary>
		/// Typed as IWorkspaceBaseForm, not a plain Form, so only workspace forms can be held here.
		/// </summary>
		private IWorkspaceBaseForm ownerForm;
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnParentChanged(EventArgs e)
        {
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OwnerFormWindowStateChanged(object sender, FormWindowState state)
		{ 
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnOwnerFormStateChanged(EventArgs<FormWindowState> e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlroniaFormStateListenerBaseUserControl()
        {
        }
    }
}
