using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.SocialNetworks.Properties;

namespace ZendaRiaSocial
{
    /// <summary>
    /// The community's sharing sources (groups, the user's account, the public place) from its sharing manager.
    /// </summary>
    internal static class SharingSourceRepository
    {
        /// <summary>
        /// The sources the user may share into; none while the community plug-in has no sharing manager.
        /// </summary>
        public static async Task<IEnumerable<SharingSourceChannel>> LoadSourcesAsync(ICore core)
        {
            var sharingManager = core.ZendaRiaManager?.SharingManager;
            if (sharingManager == null)
                return new SharingSourceChannel[0];

            var channels = new List<SharingSourceChannel>();
            foreach (var source in await sharingManager.GetSharingSourcesAsync(false, true, true).ConfigureAwait(false))
                channels.Add(new SharingSourceChannel(source, await source.CanShareIntoAsync().ConfigureAwait(false)));
            return channels;
        }

        /// <summary>
        /// Lets the user tick the sources to share into; cancelling leaves every source unticked.
        /// </summary>
        public static IEnumerable<SharingSourceChannel> SelectSources(ICore core, IWin32Window window, string paymentUrl)
        {
            var sources = LoadSourcesAsync(core).Result.ToArray();
            using (var form = new Form { Text = Resources.Str_EditPost_Title, StartPosition = FormStartPosition.CenterParent, Width = 300, Height = 320 })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                list.Items.AddRange(sources.Select(s => s.NackName).ToArray());
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(window) == DialogResult.OK)
                    foreach (int index in list.CheckedIndices)
                        sources[index].Selected = true;
            }
            return sources;
        }
    }
}
