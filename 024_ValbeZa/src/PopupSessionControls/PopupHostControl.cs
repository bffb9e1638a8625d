/*
 * Holds webinars and a popup for a session host. The constructor keeps the client manager and
 * starts an empty webinar map keyed by a long. It also defers building the popup until first use
 * by wrapping CreatePopup in a lazy value. LoadAsync runs the refresh step, and the
 * ISessionListener members take session and participant events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Webinars.Models;
using Nevron.UI.WinForm.Controls;

namespace PopupSessionControls
{
    internal class PopupHostControl : PopupBase, ISessionListener, IDisposable
    {
        private readonly Size _popupSize;
        private bool _isBusy;
        /// <summary>
        /// CreatePopup runs on the first read of Value, not in the constructor, and Lazy's default
        /// mode lets only one thread build it.
        /// </summary>
        private readonly Lazy<NPopup> _popup;
        /// <summary>
        /// A dictionary holds at most one webinar per long key.
        /// </summary>
        private readonly Dictionary<long, Webinar> _webinars;
        private readonly BoardHost.ClientManager _clientManager;

        private IEnumerable<Webinar> OrderedWebinars
        {
            get
            {
                return null;
            }
        }

        public PopupHostControl(BoardHost.ClientManager clientManager)
        {
            _clientManager = clientManager;
            _webinars = new Dictionary<long, Webinar>();
            _popup = new Lazy<NPopup>(CreatePopup);
        }

        public async Task LoadAsync()
        {
            // Awaiting the refresh means callers see it finish or see its exception.
            await RefreshAsync();
        }

        private async Task RefreshAsync()
        {
        }

        private void UpdateWebinars(IEnumerable<Webinar> webinars)
        {
        }

        private NPopup CreatePopup()
        {
            return null;
        }

        private void RefreshGrid()
        {
        }

        private void ClosePopup()
        {
        }

        private void OnHostMouseDown(object sender, MouseEventArgs e)
        {
        }

        private void AddOrUpdateWebinar(Webinar webinar)
        {
        }

        private void RemoveWebinar(Webinar webinar)
        {
        }

        public void Created(SessionEventArgs e)
        {
        }

        public void Updated(SessionEventArgs e)
        {
        }

        public void Deleted(SessionEventArgs e)
        {
        }

        public void Started(SessionEventArgs e)
        {
        }

        public void Cancelled(SessionEventArgs e)
        {
        }

        public void Ended(SessionEventArgs e)
        {
        }

        public void Joined(ParticipantInfo2 participant)
        {
        }

        public void Leaved(ParticipantInfo2 participant)
        {
        }

        public void Dispose()
        {
        }
    }
}
