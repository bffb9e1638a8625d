/*
 * Represents a webinar as a ZendaRia group that also listens for socket webinar status messages
 * and offers a webinar container view model. Id, Name, Title, WindowTitle, Descriptor,
 * OwnerProfile and GetRoom return null, while IsActive, IsActivationStatusChangeAllowed and
 * IsQuestionsEnabled are fixed at true. Activation is handed to the base group. Deactivation,
 * refresh, status updates, disposal, access checks and every socket callback leave the group's
 * state untouched.
 */
using ValbeZa.Helper.GeoProvider;
using ValbeZa.ZendaRia.Groups;
using ValbeZa.ZendaRia.Services;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Webinars;
using ValbeZa.ZendaRia.ZendaRiaServices.Socket;
using ValbeZa.ZendaRia.ZendaRiaServices.Socket.Messages;
using ValbeZa.ZendaRia.ViewModels.Webinar;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.ZendaRia.Models.Webinars
{
    internal sealed class WebinarGroup : ZendaRiaGroup, ISocketWebinarStatusChangeListener, IZendaRiaWebinarContainerVMProvider
    {
        private ZendaRiaWebinarProfile _room;

        private ZendaRiaWebinarContainerViewModel _webinarContainerVM;

        /// <summary>
        /// The getter returns null whatever _webinarContainerVM holds, and the private setter
        /// discards the value it is given.
        /// </summary>
        public ZendaRiaWebinarContainerViewModel WebinarContainerVM
        {
            get
            {
                return null;
            }
            private set
            {
            }
        }

        public override string Id => null;

        public override string Name => null;

        public override string Title
        {
            get
            {
                return null;
            }
        }

        public override string WindowTitle => null;

        public override ZendaRiaGroupDescriptor Descriptor
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This is a constant true, so the reported state does not follow ActivateAsync or
        /// DeactivateAsync.
        /// </summary>
        public override bool IsActive => true;

        public override bool IsActivationStatusChangeAllowed => true;

        public override bool IsQuestionsEnabled => true;

        internal ZendaRiaWebinarProfile GetRoom()
        {
            return null;
        }

        protected override ZendaRiaProfile OwnerProfile => null;

        public override void Init()
        {
        }

        /// <summary>
        /// The method is not marked async, so callers get a null Task reference rather than a
        /// completed task with a null result.
        /// </summary>
        public override Task<IEnumerable<ValbeZa.Helper.GeoProvider.Language>> GetLanguagesAsync()
        {
            return null;
        }

        /// <summary>
        /// Only the base activation runs here, so activation rules stay those of ZendaRiaGroup.
        /// </summary>
        public override async Task ActivateAsync(CancellationToken cancellationToken)
        {
            // Awaiting lets the base's exceptions and cancellation reach the caller of this
            // override.
            await base.ActivateAsync(cancellationToken);
        }

        /// <summary>
        /// Being async with no await, it returns an already completed task and never reads the
        /// token.
        /// </summary>
        public override async Task DeactivateAsync(CancellationToken cancellationToken)
        {
        }

        /// <summary>
        /// Because the method is async, it produces a completed task whose result is null.
        /// </summary>
        protected override async Task<MeetingInfo> LoadDataCoreAsync(CancellationToken cancellationToken)
        {
            return null;
        }

        private async Task RefreshAsync()
        {
        }

        public override Task<MeetingInfo> GetMeetingAsync(CancellationToken cancellationToken)
        {
            return null;
        }

        /// <summary>
        /// Explicit implementations are reached only through an ISocketWebinarStatusChangeListener
        /// reference, and each message handler here returns without using its argument.
        /// </summary>
        void ISocketWebinarStatusChangeListener.Created(WebinarStatusMessage msg)
        {
        }

        void ISocketWebinarStatusChangeListener.Updated(WebinarStatusMessage msg)
        {
        }

        void ISocketWebinarStatusChangeListener.Deleted(WebinarStatusMessage msg)
        {
        }

        void ISocketWebinarStatusChangeListener.Started(WebinarStatusMessage msg)
        {
        }

        void ISocketWebinarStatusChangeListener.Cancelled(WebinarStatusMessage msg)
        {
        }

        void ISocketWebinarStatusChangeListener.Ended(WebinarStatusMessage msg)
        {
        }

        void ISocketWebinarStatusChangeListener.Joined(WebinarClientMessage msg)
        {
        }

        void ISocketWebinarStatusChangeListener.Leaved(WebinarClientMessage msg)
        {
        }

        private void UpdateStatus(ZendaRiaWebinarStatus newStatus)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
        }

        /// <summary>
        /// Returns a completed task without inspecting any state.
        /// </summary>
        protected override async Task CheckAccessAsync()
        {
        }
    }
}
