using AaLCVCaLbEj5s02WgmD;
using lBOk2SaoBqdAdJgCR0c;
using r3X8QbalLFXQkFHwkPw;
using riDoo6g3mKfl8Fkf7XH;
using Sessions;
using SessionItems;

namespace Documents2
{
    internal interface IDocumentObserver : MXVNCugf2U7mkZiIepE
    {
        /// <summary>
        /// One callback per document lifecycle step; implementers receive each kind separately.
        /// </summary>
        void DocumentAttached(Rcs1VkaWGiqUZtaTHOW document);
        void DocumentUploaded(Rcs1VkaWGiqUZtaTHOW document);
        void DocumentOffered(qtaHW5aQnh2eQq5bQOS offer);
        /// <summary>
        /// Approval passes a Session rather than the document itself.
        /// </summary>
        void DocumentApproved(Session session);
        void DocumentRejected(KrX3iQaOs6tm6VI6T6j rejection);
        void DocumentUpdated(fGw26Fa4HYSW2rLIsIS update);
    }
}
