/*
 * Resets the application layout by replacing the window's layout template with a built-in resource
 * and saving it as the default. It then asks the user whether to restart now.
 */
using System;
using System.Windows.Forms;

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Controls;

namespace ValbeZa.CoreComponents.BackupRestore
{
    class ValbeZaResetter
    {
        readonly ICore m_core;

        public ValbeZaResetter(ICore core)
        {
            this.m_core = core;
        }

        public void ResetValbeZa()
        {
                // The work is queued on the core's dispatcher, so ResetValbeZa returns before the
                // reset runs and the window is changed on the dispatcher's thread.
                m_core.Dispatcher.BeginInvoke(new Action(() => {
                    try
                    {
                        m_core.Window.LayoutTemplate = Properties.Resources.LayoutTemplateZeroTrust;

                        // The template is saved before the prompt, so it is already stored whether
                        // or not the user restarts.
                        m_core.Window.SaveDefaultTemplate();

                        if (MessageBox.Show(@"Restart ValbeZa for changes to take effect?", m_core.EnvironmentParameters.InstanceName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            m_core.RestartApp(false);
                        }
                    }
                    catch { }
                }));
        }
    }
}
